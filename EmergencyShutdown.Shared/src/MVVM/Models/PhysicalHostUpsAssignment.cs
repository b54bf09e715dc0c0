/*
 * Join row linking a physical host's PhysicalHostId to a UPS's UpsId.
 */
using System;

namespace EmergencyShutdown.Shared.MVVM.Models {
    [Serializable]
    public class PhysicalHostUpsAssignment {

        public int PhysicalHostId { get; set; }

        public int UpsId { get; set; }
    }
}

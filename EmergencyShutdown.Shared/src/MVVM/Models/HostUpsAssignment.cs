/*
 * Join row linking a host's HostId to a UPS's UpsId.
 */
using Microsoft.EntityFrameworkCore;
using System;

namespace EmergencyShutdown.Shared.MVVM.Models {
    [Serializable]
    public class HostUpsAssignment {

        public int HostId { get; set; }

        public int UpsId { get; set; }
    }
}

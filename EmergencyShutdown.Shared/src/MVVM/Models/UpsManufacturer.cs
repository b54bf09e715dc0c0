/*
 * Holds a UPS manufacturer's id, its name and three OID strings. Ups.Add looks up this class by
 * UpsManufacturerId.
 */
using System;
using JetBrains.Annotations;

namespace EmergencyShutdown.Shared.MVVM.Models
{
    [Serializable]
    public class UpsManufacturer
    {
        public int UpsManufacturerId { [UsedImplicitly] get; set; }

        public string Name { get; set; }

        public string OidName { get; set; }

        public string OidTimeOnBattery { get; set; }

        public string OidBatteryCapacity { get; set; }
    }
}

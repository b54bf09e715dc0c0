using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using Vim25Api;

namespace EmergencyShutdown.Shared.vSphere {
    /// <summary>
    /// A managed object (a virtual machine) with the values of the properties its session watches.
    /// </summary>
    [Serializable]
    public class ManagedObjectReferenceEx : NotifyPropertyChanged {
        private Script _script;

        public ManagedObjectReference MoRef { get; }

        /// <summary>
        /// Property path to value, as the server sent them.
        /// </summary>
        public Dictionary<string, object> Attributes { get; } = new Dictionary<string, object>();

        public Script Script {
            get => _script;
            set {
                _script = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Whether this virtual machine runs this program: one of its guest IP addresses belongs to this machine.
        /// </summary>
        public bool IsHypnOS {
            get {
                if (!Attributes.TryGetValue("guest.net", out var net) || !(net is ArrayOfGuestNicInfo nics) || nics.GuestNicInfo == null)
                    return false;

                var localAddresses = NetworkInterface.GetAllNetworkInterfaces()
                    .SelectMany(i => i.GetIPProperties().UnicastAddresses)
                    .Select(a => a.Address.ToString());
                return nics.GuestNicInfo.Where(n => n.ipAddress != null).SelectMany(n => n.ipAddress).Intersect(localAddresses).Any();
            }
        }

        public ManagedObjectReferenceEx(ManagedObjectReference moRef, PropertyChange[] changes) {
            MoRef = moRef;
            foreach (var change in changes) {
                Attributes[change.name] = change.val;
            }
        }
    }

    public class MoRefEventArgs : EventArgs {
        public ManagedObjectReference MoRef { get; }

        public MoRefEventArgs(ManagedObjectReference moRef) {
            MoRef = moRef;
        }
    }

    public class MoRefPropertiesChangedEventArgs : MoRefEventArgs {
        public PropertyChange[] PropertyChanges { get; }

        public MoRefPropertiesChangedEventArgs(ManagedObjectReference moRef, PropertyChange[] propertyChanges) : base(moRef) {
            PropertyChanges = propertyChanges;
        }
    }
}

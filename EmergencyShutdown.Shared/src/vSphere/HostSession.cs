using System;
using System.Linq;
using EmergencyShutdown.Shared.MVVM.Models;
using Vim25Api;

namespace EmergencyShutdown.Shared.vSphere {
    /// <summary>
    /// The session with an ESXi host.
    /// </summary>
    [Serializable]
    public class HostSession : BaseSession {
        public Host Host { get; }

        /// <summary>
        /// The host's hardware.systemInfo.uuid, read at login.
        /// </summary>
        public string HostUuid { get; private set; }

        /// <summary>
        /// The host's hardware.cpuPkg, read at login.
        /// </summary>
        public HostCpuPackage[] CpuPkgs { get; private set; }

        public HostSession(Host host, bool isMasterSession) : base(host, isMasterSession) {
            Host = host;
        }

        public override bool StateChanged() {
            if (State == BaseSessionState.Connected)
                ReadHostProperties();

            if (!_isMasterSession)
                return false;

            var state = State == BaseSessionState.Connected ? Host.HostState.Connected : Host.HostState.ConnectionFailure;
            if (Host.State == state)
                return false;

            Host.State = state;
            return true;
        }

        private void ReadHostProperties() {
            var filter = new PropertyFilterSpec {
                propSet = new[] {
                    new PropertySpec {
                        type = "HostSystem",
                        pathSet = new[] { "hardware.systemInfo.uuid", "hardware.cpuPkg", "config.vsanHostConfig" }
                    }
                },
                objectSet = new[] {
                    new ObjectSpec { obj = new ManagedObjectReference { type = "HostSystem", Value = "ha-host" } }
                }
            };

            var properties = VimService.RetrieveProperties(ServiceContent.propertyCollector, new[] { filter })?.FirstOrDefault()?.propSet;
            object Value(string name) => properties.FirstOrDefault(p => p.name == name)?.val;

            HostUuid = Value("hardware.systemInfo.uuid") as string;
            CpuPkgs = (Value("hardware.cpuPkg") as ArrayOfHostCpuPackage)?.HostCpuPackage;
            Host.IsMemberOfVsanCluster = (Value("config.vsanHostConfig") as VsanHostConfigInfo)?.enabled ?? false;
        }
    }
}

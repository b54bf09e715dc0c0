using System;
using System.Collections.Generic;
using System.Linq;
using EmergencyShutdown.Shared.Database;
using EmergencyShutdown.Shared.MVVM.Models;
using Microsoft.EntityFrameworkCore;

namespace EmergencyShutdown.Shared.vSphere {
    /// <summary>
    /// Holds one session per ESXi host and vCenter server.
    /// </summary>
    public static class SessionStore {
        private static readonly List<BaseSession> _sessions = new List<BaseSession>();

        private static bool IsFor(BaseSession session, CredentialsWithUrl credentialsWithUrl) {
            switch (credentialsWithUrl) {
                case Host host:
                    return session.CredentialsWithUrl is Host sessionHost && sessionHost.HostId == host.HostId;
                case VirtualCenter vc:
                    return session.CredentialsWithUrl is VirtualCenter sessionVc && sessionVc.VirtualCenterId == vc.VirtualCenterId;
                default:
                    return false;
            }
        }

        public static BaseSession GetOrAddSession(BaseSession session) {
            lock (_sessions) {
                var held = _sessions.FirstOrDefault(s => s.GetType() == session.GetType() && IsFor(s, session.CredentialsWithUrl));
                if (held != null)
                    return held;

                _sessions.Add(session);
                return session;
            }
        }

        public static void RemoveSession(CredentialsWithUrl credentialsWithUrl) {
            List<BaseSession> removed;
            lock (_sessions) {
                removed = _sessions.Where(s => IsFor(s, credentialsWithUrl)).ToList();
                _sessions.RemoveAll(removed.Contains);
            }

            foreach (var session in removed) {
                session.Logout();
            }
        }

        private static IEnumerable<ManagedObjectReferenceEx> HeldVirtualMachines(VirtualMachine vm) {
            lock (_sessions) {
                return _sessions.SelectMany(s => s.VirtualMachines.ToList())
                    .Where(i => i.Attributes.TryGetValue("summary.config.instanceUuid", out var uuid) && uuid?.ToString() == vm.Uuid.ToString())
                    .ToList();
            }
        }

        public static void UpdateScriptForAllActiveSessions(VirtualMachine vm) {
            Script script;
            using (var db = new HypnOsContext()) {
                script = db.Scripts.Include(s => s.VirtualMachine).FirstOrDefault(s => s.VirtualMachineUuid == vm.Uuid);
            }

            foreach (var heldVm in HeldVirtualMachines(vm)) {
                heldVm.Script = script;
            }
        }

        public static void UpdateShutdownTierForAllActiveSessions(VirtualMachine vm) {
            foreach (var heldVm in HeldVirtualMachines(vm)) {
                heldVm.Attributes["ShutdownTier"] = vm.ShutdownTier;
                heldVm.OnPropertyChanged(nameof(heldVm.Attributes));
            }
        }
    }
}

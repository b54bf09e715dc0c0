using System;
using EmergencyShutdown.Shared.MVVM.Models;

namespace EmergencyShutdown.Shared.vSphere {
    /// <summary>
    /// The session with a vCenter server.
    /// </summary>
    [Serializable]
    public class VirtualCenterSession : BaseSession {
        public VirtualCenter Vc { get; }

        public VirtualCenterSession(VirtualCenter vc, bool isMasterSession) : base(vc, isMasterSession) {
            Vc = vc;
        }

        public override bool StateChanged() {
            if (!_isMasterSession)
                return false;

            var state = State == BaseSessionState.Connected ? VirtualCenter.VirtualCenterState.Connected : VirtualCenter.VirtualCenterState.ConnectionFailure;
            if (Vc.State == state)
                return false;

            Vc.State = state;
            return true;
        }
    }
}

/*
 * Hands out a HostSession only after making sure it is logged in, creating its filters on each
 * fresh login, and stops trying for good after repeated failures or an AbandonSession call.
 */
using System;
using System.Threading;
using EmergencyShutdown.Shared.MVVM.Models;

namespace EmergencyShutdown.Shared.vSphere {
    public class HostSessionWrapper {
        private HostSession _hostSession;
        private bool _sessionAbandoned;

        public HostSession HostSession {
            get {
                if (_sessionAbandoned)
                    return _hostSession;


                var i = 0;
                while (!_hostSession.EnsureLogin(userSession => { _hostSession.CreateFilters(null); }, 120000)) {
                    // Allows three login attempts with two 3333 ms pauses: i goes 0, 1, 2 and the
                    // third failure throws; after that, or after AbandonSession, the getter
                    // returns the session without logging in.
                    if (i == 2) {
                        _sessionAbandoned = true;
                        LogHandler.Log.Error($"Failed to connect to host '{_hostSession.Host.Name}'. Aborting shutdown task");
                        throw new Exception($"Maximum login retries exceeded for host '{_hostSession.Host.Name}'");
                    }

                    Thread.Sleep(3333);
                    i++;
                }

                return _hostSession;
            }
        }

        public void AbandonSession() {
            _sessionAbandoned = true;
        }

        public HostSessionWrapper(Host host) {
            _sessionAbandoned = false;
            _hostSession = new HostSession(host, false);
        }
    }
}

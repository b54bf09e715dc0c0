/*
 * Connection monitor for a Host. It builds a non-master HostSession from the stored credentials
 * and counts the host as reachable without logging in when the task manager already tracks it as
 * connected.
 */
using EmergencyShutdown.Shared.MVVM.Models;
using System.Linq;
using EmergencyShutdown.Shared.Mailing;
using EmergencyShutdown.Shared.vSphere;

namespace EmergencyShutdown.WindowsService.Monitoring
{
    public class HostMonitor : ConnectionMonitor
    {
        public HostMonitor(Host host) : base(host, MailDefinitionFactory.MailEvent.HostConnectionTrialFailure)
        {}

        protected override BaseSession GetSession()
        {
            return new HostSession((Host)CredentialsWithUrlInstance, isMasterSession: false);
        }

        protected override bool IsExistingSessionConnected()
        {
            var host = (Host)CredentialsWithUrlInstance;
            // Matching is by IP address, so any tracked host with the same address counts, even if
            // it is a different object.
            var taskHost = HypnOsTaskManager.HostTaskDictionary.Keys.FirstOrDefault(h =>
                h.InternetProtocolAddress == host.InternetProtocolAddress);
            if (taskHost == null)
            {
                return false;
            }

            return taskHost.State == Host.HostState.Connected;
        }
    }
}

/*
 * Connection monitor for a vCenter. It builds a non-master VirtualCenterSession from the stored
 * credentials and counts the vCenter as reachable without a new login when the task manager
 * already tracks a connected entry for it.
 */
using EmergencyShutdown.Shared.MVVM.Models;
using System.Linq;
using EmergencyShutdown.Shared.Mailing;
using EmergencyShutdown.Shared.vSphere;

namespace EmergencyShutdown.WindowsService.Monitoring
{
    public class VirtualCenterMonitor : ConnectionMonitor
    {
        public VirtualCenterMonitor(VirtualCenter vc)
            : base(vc, MailDefinitionFactory.MailEvent.VcConnectionTrialFailure)
        {}

        protected override BaseSession GetSession()
        {
            return new VirtualCenterSession((VirtualCenter)CredentialsWithUrlInstance, isMasterSession: false);
        }

        protected override bool IsExistingSessionConnected()
        {
            var vc = (VirtualCenter)CredentialsWithUrlInstance;
            // Entries are matched by IP address alone; if no tracked entry has that address, there
            // is no existing connection.
            var taskVc = HypnOsTaskManager.VirtualCenterTaskDictionary.Keys.FirstOrDefault(v =>
                v.InternetProtocolAddress == vc.InternetProtocolAddress);
            if (taskVc == null)
            {
                return false;
            }

            return taskVc.State == VirtualCenter.VirtualCenterState.Connected;
        }
    }
}

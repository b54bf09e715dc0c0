/*
 * Returns a host to its normal state after recovery. Its shutdown flags are cleared before an IPC
 * message asks clients to remove it from the critical-host list. Only the Host overload also
 * queues a HostRecovered mail.
 */
using static EmergencyShutdown.Shared.IpcBase.Message;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.MVVM.Utils;
using EmergencyShutdown.Shared.Mailing;

namespace EmergencyShutdown.WindowsService.HostVisitor
{
    public class HostShutdownRecover
    {
        public static void Recover(PhysicalHost physicalHost)
        {
            ResetShutdownFlags(physicalHost);
            Pendulum.IpcServer.PushMessage(CommandType.RemoveCriticalHostFromList, physicalHost);
        }

        public static void Recover(Host host)
        {
            ResetShutdownFlags(host);
            Pendulum.IpcServer.PushMessage(CommandType.RemoveCriticalHostFromList, host);
            MailBuffer.Add(new MailBuffer.Item(MailDefinitionFactory.MailEvent.HostRecovered, host));
        }

        /// <summary>
        /// Assigns a new Idle state object instead of editing the current one, so the previous
        /// state instance stays unchanged.
        /// </summary>
        private static void ResetShutdownFlags(BaseHost affectedHost)
        {
            affectedHost.IsShutdownCompleted = false;
            affectedHost.ShutdownState = new HostShutdownState()
            {
                State = HostShutdownState.ShutdownState.Idle
            };
        }
    }
}

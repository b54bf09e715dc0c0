using EmergencyShutdown.Shared.MVVM.Models;

namespace EmergencyShutdown.WindowsService.HostVisitor
{
    public class HostShutdownRun
    {
        public static void Run(PhysicalHost physicalHost)
        {
            //CreatePhysicalHostShutdownTask is synchronous to add the shutdown-task into the physical host task dictionary to ensure
            //that the shutdown-task is known beyond this method (required for, e.g. the CheckShutdownFlow-method))
            HypnOsTaskManager.CreatePhysicalHostShutdownTask(physicalHost, isForceShutdown: false);
        }

        public static void Run(Host host)
        {
            //shutdown-task needs to be added to dictionary synchronously in order to complete shutdown-flow for physical hosts
            HypnOsTaskManager.CreateShutdownTask(host, isForceShutdown: false);
        }
    }
}

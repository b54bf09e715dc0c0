/*
 * Keeps status-bar data current from a background loop started in the constructor. Every 2.5
 * seconds the loop refreshes the hypnOS service controller and raises a change for it. About every
 * ten minutes it sums the CPU package counts of all hosts in the database. RibbonViewModel reads
 * the same cached controller to stop the service. Property changes are raised from the background
 * thread.
 */
using System;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.Database;
using EmergencyShutdown.Shared.MVVM;

namespace EmergencyShutdown.UI.MVVM.ViewModels
{
    class StatusBarViewModel : NotifyPropertyChanged
    {
        private ServiceController _serviceController;

        public ServiceController HypnOsServiceController
        {
            get
            {
                if (_serviceController == null)
                {
                    // The lookup result is cached; when no service named hypnOS exists the field
                    // stays null, and every later read searches the installed services again.
                    _serviceController = ServiceController.GetServices().FirstOrDefault(service => service.ServiceName == "hypnOS");
                }
                return _serviceController;
            }
            set
            {
                _serviceController = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Shared by HostsCpuSocketCount and HostCpuSocketCount; only writes through
        /// HostsCpuSocketCount raise PropertyChanged.
        /// </summary>
        private int _hostCpuSocketCount = 0;

        public int HostsCpuSocketCount
        {
            get => _hostCpuSocketCount;
            set
            {
                if (_hostCpuSocketCount == value)
                    return;
                _hostCpuSocketCount = value;
                OnPropertyChanged();
            }
        }

        public int HostCpuSocketCount
        {
            get => _hostCpuSocketCount;
            set => _hostCpuSocketCount = value;
        }

        #region Commands
        private ICommand _startWindowsServiceCommand;
        public ICommand StartWindowsServiceCommand =>
            _startWindowsServiceCommand ?? (_startWindowsServiceCommand = 
                new RelayCommand(p =>
                {
                    try
                    {
                        // Looks the service up afresh instead of using the cached controller, and
                        // starts it only if it exists and is not already running.
                        var service = ServiceController.GetServices()
                            .FirstOrDefault(s => s.ServiceName == "hypnOS");
                        if (service != null && service.Status != ServiceControllerStatus.Running)
                            service.Start();
                    }
                    catch (Exception e)
                    {
                        LogHandler.Log.Error(string.Empty, e);
                    }
                })
            );
        #endregion

        public StatusBarViewModel()
        {
            // LongRunning asks the scheduler for a dedicated thread, since the loop below never
            // returns.
            Task.Factory.StartNew(UpdateStatusBarTask, TaskCreationOptions.LongRunning);
        }

        private void UpdateStatusBarTask()
        {
            //how often does the pendulum check a possible shutdown in milliseconds?
            int sleepingTimeInMilliseconds = 2500;

            //how often should we check the database for new Host values
            int MsToRefreshHostValues = 600000;//each 10 minutes
            // Counts loop passes since the last host refresh; 600000 / 2500 = 240, so a refresh
            // runs once the counter reaches 240. Because it starts at 0, the first refresh waits
            // the full interval.
            int tickHostValues = 0;

            //calculate the tick in which a check will be issued
            int issueCheckTick = MsToRefreshHostValues / sleepingTimeInMilliseconds;

            // Exceptions are caught inside each pass, so one failure never ends the loop.
            while (true)
            {
                try
                {
                    if (HypnOsServiceController != null)
                    {
                        // Refresh re-reads the service status, and the notification then makes
                        // bindings fetch the updated status.
                        HypnOsServiceController.Refresh();
                        OnPropertyChanged(nameof(HypnOsServiceController));
                    }
                    if (tickHostValues >= issueCheckTick)
                    {
                        // Re-sums the host CPU packages, then raises a change on the license view
                        // model's CurrentLicense so its bindings read it again.
                        UpdateHostCpuSocketCount();

                        //just to debug and see if there could be some hints in the ui, if the license got invalid during a running shutdown.
                        ViewModelLocator.ViewModelLocatorResource.WindowLicenseViewModel.OnPropertyChanged(nameof(ViewModelLocator.ViewModelLocatorResource.WindowLicenseViewModel.CurrentLicense));

                        tickHostValues = 0;
                    }
                }
                catch (Exception e)
                {
                    LogHandler.Log.Error(string.Empty, e);
                }
                tickHostValues++;
                Thread.Sleep(sleepingTimeInMilliseconds);
            }
        }

        public void UpdateHostCpuSocketCount()
        {
            using (var context = new HypnOsContext())
            {
                // Sums NumCpuPackages across every host row, using a short-lived context.
                HostsCpuSocketCount = context.Hosts.Sum(h => h.NumCpuPackages);
            }
        }
    }
}

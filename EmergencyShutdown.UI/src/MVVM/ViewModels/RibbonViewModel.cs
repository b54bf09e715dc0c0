/*
 * Backs the application ribbon. Each command lazily builds one RelayCommand, caches it in a
 * private field, and on execution does one of these: opens a modal dialog owned by
 * MainWindow.Instance, switches the stored pendulum mode, stops the hypnOS Windows service or
 * opens the log folder. The insert commands first place a fresh model on the matching window view
 * model from ViewModelLocator, so the dialog opened next edits a new, empty object. The mode
 * commands write the changed Pendulum back with AddOrUpdate and then reload it, so the bound
 * Pendulum shows what the database holds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Input;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.UI.MVVM.Views.Windows;

namespace EmergencyShutdown.UI.MVVM.ViewModels
{
    class RibbonViewModel : NotifyPropertyChanged
    {
        /// <summary>
        /// Loaded once when the view model is created; after that only the two mode commands
        /// replace it.
        /// </summary>
        private Pendulum _pendulum = Pendulum.FromDatabase();

        public Pendulum Pendulum
        {
            get => _pendulum;
            // Replacing the instance raises PropertyChanged, so bindings to nested members such as
            // Mode read from the new object.
            set
            {
                _pendulum = value;
                OnPropertyChanged();
            }
        }

        #region Commands
        /// <summary>
        /// Each command property creates its RelayCommand on first access and returns that same
        /// instance on every later read.
        /// </summary>
        public ICommand ExitApplicationCommand =>
            _exitApplicationCommand ?? (_exitApplicationCommand = 
                new RelayCommand(p => { Application.Current.Shutdown(); }));

        public ICommand UpdateLicenseComand =>
            _updateLicenseCommand ?? (_updateLicenseCommand =
                new RelayCommand(p =>
                {
                    // ShowDialog blocks until the license window closes; setting Owner ties the
                    // dialog to the main window.
                    new LicenseView { Owner = MainWindow.Instance }.ShowDialog();
                }));

        public ICommand DisplayAboutCommand =>
            _displayAboutCommand ?? (_displayAboutCommand = 
                new RelayCommand(p => { new AboutView {Owner = MainWindow.Instance}.ShowDialog(); }));

        public ICommand InsertUpsCommand =>
            _insertUpsCommand ?? (_insertUpsCommand = new RelayCommand(
                p =>
                {
                    // Must happen before ShowDialog, because the dialog's view model is shared
                    // through the locator and would otherwise still hold the last edited UPS.
                    ViewModelLocator.ViewModelLocatorResource.WindowUpsViewModel.CurrentUpsModel = new Ups();
                    new UpsView { Owner = MainWindow.Instance }.ShowDialog();
                }
            ));

        public ICommand InsertHostCommand =>
            _insertHostCommand ?? (_insertHostCommand = new RelayCommand(
                p =>
                {
                    ViewModelLocator.ViewModelLocatorResource.WindowHostViewModel.CurrentHostModel = new Host();
                    new HostView {Owner = MainWindow.Instance}.ShowDialog();
                }
            ));

        public ICommand InsertPhysicalHostCommand =>
            _insertPhysicalHostCommand ?? (_insertPhysicalHostCommand = new RelayCommand(
                p =>
                {
                    ViewModelLocator.ViewModelLocatorResource.WindowPhysicalHostViewModel.CurrentPhysicalHost =
                        new PhysicalHost();
                    new PhysicalHostView { Owner = MainWindow.Instance }.ShowDialog();
                }
            ));

        public ICommand InsertVirtualCenterCommand =>
            _insertVirtualCenterCommand ?? (_insertVirtualCenterCommand = new RelayCommand(
                p =>
                {
                    ViewModelLocator.ViewModelLocatorResource.WindowVirtualCenterViewModel.CurrentVirtualCenter =
                        new VirtualCenter();
                    new VirtualCenterView { Owner = MainWindow.Instance }.ShowDialog();
                }
            ));

        public ICommand UpdateSettingsCommand =>
            _updateSettingsCommand ?? (_updateSettingsCommand = new RelayCommand(
                p =>
                {
                    // Reloads the shared settings object from the database, so the dialog shows
                    // stored values rather than edits left from an earlier opening.
                    ViewModelLocator.ViewModelLocatorResource.WindowSettingsViewModel.CurrentSettings.GetValuesFromDatabase();
                    new SettingsView { Owner = MainWindow.Instance }.ShowDialog();
                }
            ));

        public ICommand LockAndLoadCommand =>
            _lockAndLoadCommand ?? (_lockAndLoadCommand =
                new RelayCommand(p =>
                {
                    // The early return keeps a repeat click from writing the same mode again or
                    // showing the message twice.
                    if (Pendulum.Mode == Pendulum.PendulumMode.Active)
                        return;
                    Pendulum.Mode = Pendulum.PendulumMode.Active;
                    // Persist first, then re-read: the Pendulum property is replaced with the
                    // stored record, which raises PropertyChanged for the ribbon.
                    Pendulum.AddOrUpdate();
                    Pendulum = Pendulum.FromDatabase();
                    Shared.LogHandler.Log.Info("Switched mode to active");
                    // The message text is taken from application resources by key.
                    MessageBox.Show(Application.Current.TryFindResource("MessageBoxSwitchingToActiveMode").ToString());
                })
            );

        public ICommand UnlockAndUnloadCommand =>
            _unlockAndUnloadCommand ?? (_unlockAndUnloadCommand = 
                new RelayCommand(p =>
                {
                    // Mirrors LockAndLoadCommand: no write or message when the mode is already
                    // debug.
                    if (Pendulum.Mode == Pendulum.PendulumMode.Debug)
                        return;
                    Pendulum.Mode = Pendulum.PendulumMode.Debug;
                    Pendulum.AddOrUpdate();
                    Pendulum = Pendulum.FromDatabase();
                    Shared.LogHandler.Log.Info("Debug mode has been activated");
                    MessageBox.Show(Application.Current.TryFindResource("MessageBoxSwitchingToDebugMode").ToString());
                })
            );

        public ICommand StopHypnOsServiceCommand =>
            _stopHypnOsServiceCommand ?? (_stopHypnOsServiceCommand = 
                new RelayCommand(p =>
                {
                    try
                    {
                        // Asks for confirmation; any answer but OK leaves the service untouched.
                        var result = MessageBox.Show(
                            Application.Current.TryFindResource("MessageBoxRibbonButtonCancelAllShutdownTasks")
                                .ToString(),
                            Application.Current.TryFindResource("MessageBoxRibbonButtonCancelAllShutdownTasksCaption")
                                .ToString(), MessageBoxButton.OKCancel);

                        if (result != MessageBoxResult.OK)
                            return;

                        // Uses the controller cached by StatusBarViewModel; that lookup yields
                        // null when no service named hypnOS is installed.
                        if (ViewModelLocator.ViewModelLocatorResource.StatusBarViewModel.HypnOsServiceController != null)
                        {
                            // When CanStop is false, for example because the service is not
                            // running, nothing is stopped or logged.
                            if(ViewModelLocator.ViewModelLocatorResource.StatusBarViewModel.HypnOsServiceController.CanStop)
                            {
                                ViewModelLocator.ViewModelLocatorResource.StatusBarViewModel.HypnOsServiceController.Stop();
                                Shared.LogHandler.Log.Info("Button cancel has been clicked. Service stopped");
                            }
                        }
                        else
                            Shared.LogHandler.Log.Info("Button cancel has been clicked. But no service found.");
                    }
                    catch (Exception e)
                    {
                        // Any failure while asking, looking up or stopping is logged here instead
                        // of reaching the UI.
                        Shared.LogHandler.Log.Error(string.Empty, e);
                    }
                }));
        
        public ICommand OpenExplorerWithLogsCommands =>
            _openExplorerWithLogsCommand ?? (_openExplorerWithLogsCommand = 
                new RelayCommand(p =>
                {
                    // CreateDirectory does nothing if the folder exists, so the Logs folder beside
                    // the executable is present before Process.Start is handed its path.
                    Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"));
                    Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs"));
                })
            );
        #endregion

        #region Private Fields
        /// <summary>
        /// Backing caches for the lazily created commands above; each stays null until its property
        /// is first read.
        /// </summary>
        private ICommand _displayAboutCommand;

        private ICommand _exitApplicationCommand;

        private ICommand _insertHostCommand;
        
        private ICommand _insertPhysicalHostCommand;

        private ICommand _insertUpsCommand;

        private ICommand _insertVirtualCenterCommand;

        private ICommand _lockAndLoadCommand;

        private ICommand _openExplorerWithLogsCommand;

        private ICommand _stopHypnOsServiceCommand;

        private ICommand _unlockAndUnloadCommand;

        private ICommand _updateLicenseCommand;

        private ICommand _updateSettingsCommand; 
        #endregion
    }
}

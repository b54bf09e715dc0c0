/*
 * Backs the page that lists physical servers with their UPS links and scripts. It offers commands
 * to shut down, edit or remove the selected server and to add a script to it. UpdateFromDatabase
 * replaces the whole collection with detached entities and re-selects by PhysicalHostId; it runs
 * from the constructor and after each removal. The selection is mirrored into the main view
 * model's physical host view model. Editing and the new script open modal dialogs fed through
 * ViewModelLocator, while shutdown and removal go to the background service as IPC messages. No
 * property values are carried over between reloads.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.Database;
using static EmergencyShutdown.Shared.IpcBase.Message;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.vSphere;
using EmergencyShutdown.UI.MVVM.ViewModels.Windows;
using EmergencyShutdown.UI.MVVM.Views.Windows;
using Microsoft.EntityFrameworkCore;

// ReSharper disable ForCanBeConvertedToForeach

namespace EmergencyShutdown.UI.MVVM.ViewModels.Navigation
{
    internal class PhysicalHostsPageViewModel : BasePageViewModel
    {
        #region Ctor

        /// <summary>
        /// Fills the list at construction. UpdateFromDatabase also reloads the UPS view model
        /// through ViewModelLocator, so that view model must be resolvable by then.
        /// </summary>
        public PhysicalHostsPageViewModel()
        {
            UpdateFromDatabase();
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Command fields stay null until the matching property is first read, then keep that
        /// instance for every later read.
        /// </summary>
        private ICommand                                _editPhysicalHostCommand;
        /// <summary>
        /// Swapped for a new collection on each reload.
        /// </summary>
        private ObservableCollection<PhysicalHost>      _physicalHosts;
        private ICommand                                _removePhysicalHostCommand;
        private PhysicalHost                            _selectedPhysicalHost;
        private ICommand                                _shutdownPhysicalHostCommand;
        private ICommand                                _addScriptCommand;




        #endregion

        #region Properties

        public PhysicalHost SelectedPhysicalHost
        {
            get => _selectedPhysicalHost;
            set
            {
                // Assigning the same value returns early, which skips both the notification and
                // the push to the main view model.
                if (_selectedPhysicalHost == value)
                    return;
                _selectedPhysicalHost = value;
                OnPropertyChanged();
                // Keeps PhysicalHostViewModel on the same server as this list, including null when
                // a reload finds no match.
                ViewModelLocator.ViewModelLocatorResource.MainViewModel.PhysicalHostViewModel.SelectedPhysicalHost = _selectedPhysicalHost;
            }
        }

        public ObservableCollection<PhysicalHost> PhysicalHosts
        {
            get => _physicalHosts;
            set
            {
                // Raises PropertyChanged on every assignment, with no equality check, so each
                // reload rebinds the list.
                _physicalHosts = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Commands

        public ICommand ShutdownPhysicalHostCommand
        {
            get
            {
                return _shutdownPhysicalHostCommand ?? (_shutdownPhysicalHostCommand = new RelayCommand(p =>
                                                                                                        {
                                                                                                            // The confirmation text and caption come from
                                                                                                            // application resources, and only OK continues.
                                                                                                            string question = Application.Current.TryFindResource("MessageBoxShutdownPhysicalHost").ToString();
                                                                                                            string caption = Application.Current.TryFindResource("MessageBoxShutdownHostCaption").ToString();
                                                                                                            MessageBoxResult result =
                                                                                                                    MessageBox.Show(question,
                                                                                                                                    caption,
                                                                                                                                    MessageBoxButton.OKCancel,
                                                                                                                                    MessageBoxImage.Question);
                                                                                                            if (result != MessageBoxResult.OK)
                                                                                                                return;
                                                                                                            // The shutdown is requested by sending a Shutdown
                                                                                                            // message with the selected server to the background
                                                                                                            // service.
                                                                                                            MainWindow.IpcClient.PushMessage(CommandType.Shutdown, SelectedPhysicalHost);
                                                                                                        },
                                                                                                        o =>
                                                                                                        {
                                                                                                            // Enabled only when a server is selected and its
                                                                                                            // row, read fresh in a new context, is not marked as
                                                                                                            // shutting down. Unlike the hosts page, a completed
                                                                                                            // shutdown does not disable it.
                                                                                                            if (_selectedPhysicalHost == null)
                                                                                                                return false;
                                                                                                            // First expects the selected PhysicalHostId to still
                                                                                                            // exist in the database.
                                                                                                            using (var db = new HypnOsContext())
                                                                                                                return !db.PhysicalHosts.First(ph => ph.PhysicalHostId == _selectedPhysicalHost.PhysicalHostId).IsShuttingDown;
                                                                                                        }));
            }
        }


        public ICommand EditPhysicalHostCommand
        {
            get
            {
                return _editPhysicalHostCommand ?? (_editPhysicalHostCommand = new RelayCommand(p =>
                                                                                                {
                                                                                                    // The edit window's view model gets the selected
                                                                                                    // server before the window is created. ShowDialog
                                                                                                    // blocks until the modal dialog, owned by the main
                                                                                                    // window, closes.
                                                                                                    ViewModelLocator.ViewModelLocatorResource.WindowPhysicalHostViewModel.CurrentPhysicalHost = SelectedPhysicalHost;
                                                                                                    var editWindow = new PhysicalHostView(){Owner = MainWindow.Instance};
                                                                                                    editWindow.ShowDialog();
                                                                                                }));
            }
        }



        public ICommand RemovePhysicalHostCommand
        {
            get
            {
                return _removePhysicalHostCommand ?? (_removePhysicalHostCommand = new RelayCommand(p =>
                                                                                                    {
                                                                                                        string question = Application.Current.TryFindResource("MessageBoxRemoveItem").ToString();
                                                                                                        string caption = Application.Current.TryFindResource("MessageBoxRemovePhysicalHostCaption").ToString();
                                                                                                        var result = MessageBox.Show(question,
                                                                                                                                     caption,
                                                                                                                                     MessageBoxButton.OKCancel);
                                                                                                        if (result != MessageBoxResult.OK)
                                                                                                            return;
                                                                                                        // Delete the row, notify the service with
                                                                                                        // Remove, then reload the list. No session is
                                                                                                        // dropped for physical servers.
                                                                                                        SelectedPhysicalHost.Remove();
                                                                                                        MainWindow.IpcClient.PushMessage(CommandType.Remove, SelectedPhysicalHost);
                                                                                                        // The reload stays last because it can replace
                                                                                                        // SelectedPhysicalHost, which the two calls above
                                                                                                        // still need as the server chosen when the command
                                                                                                        // ran.
                                                                                                        UpdateFromDatabase();
                                                                                                    }, o => _selectedPhysicalHost != null));
            }
        }

        public ICommand AddScriptCommand
        {
            get
            {
                // Enabled only when a server is selected and its Scripts collection is empty, so
                // this command adds at most one script per server. The count reflects the Scripts
                // loaded by the last reload.
                return _addScriptCommand ?? (_addScriptCommand = new RelayCommand(p =>
                                                                                  {
                                                                                      // Settings are read from the database each time the
                                                                                      // command runs, so the current pre-section wait is
                                                                                      // used.
                                                                                      var settings = new Settings();
                                                                                      settings.GetValuesFromDatabase();

                                                                                      // The new script is linked to the selected server,
                                                                                      // and the wait is passed as minutes times 60, so 5
                                                                                      // minutes gives 300. Convert.ToUInt16 throws
                                                                                      // OverflowException for results above 65535 (about
                                                                                      // 1092 minutes) or below zero.
                                                                                      ViewModelLocator.ViewModelLocatorResource.WindowScriptViewModel.Reset(new Script {PhysicalHost = SelectedPhysicalHost}, Convert.ToUInt16(settings.TierPreSectionWaitPeriodInMinutes * 60));
                                                                                      var editWindow = new ScriptView() {Owner = MainWindow.Instance};
                                                                                      editWindow.ShowDialog();
                                                                                  }, o => _selectedPhysicalHost != null && _selectedPhysicalHost.Scripts.Count < 1));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds the list and restores the selection, then reloads the UPS view model.
        /// </summary>
        public void UpdateFromDatabase()
        {
            using (var db = new HypnOsContext())
            {
                // The selection is captured before PhysicalHosts is replaced, then the new
                // instance with the same PhysicalHostId is selected. For example, id 3 maps to the
                // reloaded id 3, or to null if no row matches.
                var currentHostModel = SelectedPhysicalHost;
                // Loads detached entities with UpsPhysicalHosts and Scripts while the context is
                // open. Scripts must be included for AddScriptCommand's count check to see
                // existing scripts.
                PhysicalHosts = new ObservableCollection<PhysicalHost>(db.PhysicalHosts.Include(i => i.UpsPhysicalHosts)
                                                                         .Include(i => i.Scripts)
                                                                         .AsNoTracking());
                if (currentHostModel != null)
                    SelectedPhysicalHost = PhysicalHosts.FirstOrDefault(i => currentHostModel.PhysicalHostId == i.PhysicalHostId);
            }

            // The UPS view model is reloaded after every refresh of this list.
            ViewModelLocator.ViewModelLocatorResource.MainViewModel.UpsViewModel.UpdateFromDatabase();
        }

        #endregion
    }
}

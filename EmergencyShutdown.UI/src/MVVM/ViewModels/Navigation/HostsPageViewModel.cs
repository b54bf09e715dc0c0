/*
 * Backs the page that lists hosts from the database and lets the user shut down, edit or remove
 * the selected one. UpdateFromDatabase does the loading. It reads the hosts detached from their
 * context, restores the selection by HostId and carries flagged property values over from the
 * previous instances. It runs once in the constructor and again after each removal. The selection
 * is pushed to the main window's host view model, and shutdown and removal go to the background
 * service as IPC messages.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.Database;
using static EmergencyShutdown.Shared.IpcBase.Message;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.vSphere;
using EmergencyShutdown.UI.MVVM.Views.Windows;
using Microsoft.EntityFrameworkCore;
// ReSharper disable ForCanBeConvertedToForeach

namespace EmergencyShutdown.UI.MVVM.ViewModels.Navigation
{
    internal class HostsPageViewModel : BasePageViewModel
    {
        #region Ctor

        /// <summary>
        /// Loads the list at construction. UpdateFromDatabase reaches the status bar, license
        /// window and UPS view models through ViewModelLocator, so those must already be resolvable
        /// when this page is created.
        /// </summary>
        public HostsPageViewModel()
        {
            UpdateFromDatabase();
        }

        #endregion

        #region Private fields

        /// <summary>
        /// The command fields start null and are filled on the first read of their properties, so
        /// every binding gets the same command instance.
        /// </summary>
        private ICommand _shutdownHostModelCommand;
        private ICommand _editHostCommand;
        private ICommand _removeHostCommand;
        private Host     _selectedHostModel;
        /// <summary>
        /// Replaced with a new collection on every reload rather than edited in place.
        /// </summary>
        private ObservableCollection<Host> _hosts;

        #endregion


        #region Properties

        public Host SelectedHostModel
        {
            get => _selectedHostModel;
            set
            {
                // Assigning the value already held returns early, so no notification is raised and
                // the host view model is not pushed again.
                if (_selectedHostModel == value)
                    return;
                _selectedHostModel = value;
                OnPropertyChanged();
                // Keeps MainViewModel.HostViewModel on the same host as this list. A reload that
                // finds no matching host sets both to null.
                ViewModelLocator.ViewModelLocatorResource.MainViewModel.HostViewModel.CurrentHostModel = _selectedHostModel;
            }
        }

        public ObservableCollection<Host> Hosts
        {
            get => _hosts;
            set
            {
                // There is no equality check, so each assignment raises PropertyChanged; this is
                // how a reload makes bound lists pick up the replacement collection.
                _hosts = value;
                OnPropertyChanged();
            }
        }

        #endregion
        
        #region Commands

        public ICommand ShutdownHostModelCommand
        {
            get
            {
                // The execute delegate asks for confirmation with texts taken from application
                // resources, and sends nothing unless the user clicks OK.
                return _shutdownHostModelCommand ?? (_shutdownHostModelCommand = new RelayCommand(p =>
                                                                                                  {
                                                                                                      string question =
                                                                                                              Application.Current.TryFindResource(
                                                                                                                  "MessageBoxShutdownHost").ToString();
                                                                                                      string caption =
                                                                                                              Application.Current.TryFindResource(
                                                                                                                  "MessageBoxShutdownHostCaption").ToString();
                                                                                                      MessageBoxResult result =
                                                                                                              MessageBox.Show(question,
                                                                                                                              caption,
                                                                                                                              MessageBoxButton.OKCancel,
                                                                                                                              MessageBoxImage.Question);
                                                                                                      if (result != MessageBoxResult.OK)
                                                                                                          return;

                                                                                                      // The shutdown is requested by sending a Shutdown
                                                                                                      // message with the selected host to the background
                                                                                                      // service. The page itself shuts nothing down.
                                                                                                      MainWindow.IpcClient.PushMessage(CommandType.Shutdown, SelectedHostModel);
                                                                                                  },
                                                                                                  o =>
                                                                                                  {
                                                                                                      if (_selectedHostModel == null)
                                                                                                          return false;
                                                                                                      // The can-execute check opens its own context and
                                                                                                      // reads the host's row again instead of trusting the
                                                                                                      // cached detached instance. Shutdown flags written
                                                                                                      // after the last reload are therefore seen, and the
                                                                                                      // command is enabled only while the host is neither
                                                                                                      // shutting down nor finished.
                                                                                                      using (var db = new HypnOsContext())
                                                                                                      {
                                                                                                          // First expects the selected HostId to still exist
                                                                                                          // in the database.
                                                                                                          var host = db.Hosts.First(h => h.HostId == _selectedHostModel.HostId);
                                                                                                          return !host.IsShuttingDown && !host.IsShutdownCompleted;
                                                                                                      }
                                                                                                  }));
            }
        }


        public ICommand EditHostCommand
        {
            get
            {
                return _editHostCommand ?? (_editHostCommand = new RelayCommand(p =>
                                                                                {
                                                                                    // The dialog's view model receives the selection
                                                                                    // before the window is built, so the window opens on
                                                                                    // this host. ShowDialog blocks until the modal
                                                                                    // window, owned by the main window, closes.
                                                                                    ViewModelLocator.ViewModelLocatorResource.WindowHostViewModel.CurrentHostModel = SelectedHostModel;
                                                                                    var editWindow = new HostView(){Owner = MainWindow.Instance};
                                                                                    editWindow.ShowDialog();
                                                                                }));
            }
        }



        public ICommand RemoveHostCommand
        {
            get
            {
                return _removeHostCommand ?? (_removeHostCommand = new RelayCommand(p =>
                                                                                    {
                                                                                        string question = Application.Current.TryFindResource("MessageBoxRemoveItem").ToString();
                                                                                        string caption = Application.Current.TryFindResource("MessageBoxRemoveEsxHostCaption").ToString();
                                                                                        MessageBoxResult result =
                                                                                                MessageBox.Show(question,
                                                                                                                caption,
                                                                                                                MessageBoxButton.OKCancel);
                                                                                        if (result != MessageBoxResult.OK)
                                                                                            return;
                                                                                        // All three calls use the host that was selected
                                                                                        // when the command ran. UpdateFromDatabase comes
                                                                                        // last because it replaces SelectedHostModel with
                                                                                        // the matching reloaded instance, or with null when
                                                                                        // none matches.
                                                                                        SelectedHostModel.Remove();
                                                                                        SessionStore.RemoveSession(SelectedHostModel);
                                                                                        MainWindow.IpcClient.PushMessage(CommandType.Remove, SelectedHostModel);
                                                                                        UpdateFromDatabase();
                                                                                    }, o => _selectedHostModel != null));
            }
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// The old collection and the selection are captured before Hosts is replaced, because both
        /// are needed after the reload.
        /// </summary>
        public void UpdateFromDatabase()
        {
            // Refreshes the status bar's host CPU socket count and raises a change notification
            // for the license window's CurrentLicense, so both are recomputed on every host
            // reload.
            ViewModelLocator.ViewModelLocatorResource.StatusBarViewModel.UpdateHostCpuSocketCount();
            // ReSharper disable once ExplicitCallerInfoArgument
            ViewModelLocator.ViewModelLocatorResource.WindowLicenseViewModel.OnPropertyChanged(nameof(ViewModelLocator.ViewModelLocatorResource.WindowLicenseViewModel.CurrentLicense));

            // The previous collection is kept so its instances can hand flagged values to their
            // reloaded counterparts below. It is null on the first call from the constructor.
            var oldHosts = Hosts;

            using (var db = new HypnOsContext())
            {
                // Read before Hosts is replaced, then matched by id. For example, if HostId 7 was
                // selected and is still stored, the new HostId 7 instance becomes selected; if it
                // is gone, SingleOrDefault yields null and the selection clears.
                var currentHost = SelectedHostModel;
                // AsNoTracking returns detached entities. UpsHosts is included so the relation is
                // loaded while the context is still open, since the context is disposed at the end
                // of this block.
                Hosts = new ObservableCollection<Host>(db.Hosts.Include(i => i.UpsHosts).AsNoTracking());
                if (currentHost != null)
                    SelectedHostModel = _hosts.SingleOrDefault(i => currentHost.HostId == i.HostId);
            }

            // Runs after the selection was restored, so the selected instance also receives the
            // copied values. Each old host is paired with the new one of the same HostId; a host
            // no longer stored is paired with a null target.
            oldHosts?.ToList().ForEach(oh => PropertyCopier<Host, CopyFlagAttribute>.CopyFlaggedProperties(oh, Hosts.SingleOrDefault(h => h.HostId == oh.HostId)));

            // The UPS view model is reloaded every time, after this list has been rebuilt.
            ViewModelLocator.ViewModelLocatorResource.MainViewModel.UpsViewModel.UpdateFromDatabase();
        }

        #endregion
    }
}

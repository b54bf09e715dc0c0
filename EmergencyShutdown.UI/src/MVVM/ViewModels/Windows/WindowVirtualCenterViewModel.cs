/*
 * Backs the window that creates or edits a vCenter connection. The setter copies name, address,
 * credentials, notes and the DRS and HA flags into one fixed VirtualCenter instance. Saving first
 * tests a login with a new session on a worker task, and nothing is stored unless that login
 * succeeds. A new entry is then checked for a duplicate address among the existing entries before
 * it is added. An existing entry is updated and its stored session removed, and either case is
 * pushed over IPC, after which the page is refreshed and the window closed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using static EmergencyShutdown.Shared.IpcBase;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.vSphere;
using EmergencyShutdown.UI.MVVM.Views.Windows;
using ViewModelLocator;

namespace EmergencyShutdown.UI.MVVM.ViewModels.Windows
{
    internal class WindowVirtualCenterViewModel : NotifyPropertyChanged
    {
        /// <summary>
        /// Kept for the view model's whole life; the setter copies values into it so bindings stay
        /// attached.
        /// </summary>
        private readonly VirtualCenter _currentVirtualCenter = new VirtualCenter();
        private ICommand _addOrUpdateVirtualCenterCommand;

        private bool _isBusy;

        public VirtualCenter CurrentVirtualCenter
        {
            get => _currentVirtualCenter;
            set
            {
                if (value != null)
                {
                    _currentVirtualCenter.VirtualCenterId = value.VirtualCenterId;
                    _currentVirtualCenter.Name = value.Name;
                    _currentVirtualCenter.InternetProtocolAddress = value.InternetProtocolAddress;
                    _currentVirtualCenter.Username = value.Username;
                    _currentVirtualCenter.Password = value.Password;
                    _currentVirtualCenter.Notes = value.Notes;
                    _currentVirtualCenter.DisableDrs = value.DisableDrs;
                    _currentVirtualCenter.DisableHa = value.DisableHa;
                }

                OnPropertyChanged();
            }
        }
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                // Skips the notification when the value is unchanged.
                if (IsBusy == value)
                {
                    return;
                }

                _isBusy = value;
                OnPropertyChanged();
            }
        }
        public ICommand AddOrUpdateVirtualCenterCommand
        {
            get
            {
                return _addOrUpdateVirtualCenterCommand ?? (_addOrUpdateVirtualCenterCommand =
                           new RelayCommand(AddOrUpdateVirtualCenter,
                                            o => CurrentVirtualCenter != null && CurrentVirtualCenter.IsValid));
            }
        }

        /// <summary>
        /// async void, so the catch here handles all errors; every return, including the duplicate
        /// case, still runs finally and clears IsBusy.
        /// </summary>
        private async void AddOrUpdateVirtualCenter(object p)
        {
            IsBusy = true;
            try
            {
                // Written by the worker task and read after the await, which completes only when
                // the task has finished.
                var loginSucceeded = false;
                await Task.Factory.StartNew(() =>
                {
                    var virtualCenterSession = new VirtualCenterSession(CurrentVirtualCenter, false);
                    // Passes a callback that logs this test session out.
                    loginSucceeded = virtualCenterSession.EnsureLogin(s => { virtualCenterSession.Logout(); }, 120000);
                });

                // A failed login shows a message and leaves the window open without saving.
                if (!loginSucceeded)
                {
                    MessageBox.Show(Application.Current.TryFindResource("MessageBoxVsphereLoginFailed").ToString(),
                        Application.Current.TryFindResource("MessageBoxVsphereLoginFailedCaption").ToString(),
                        MessageBoxButton.OK);
                }
                else
                {
                    // An id of zero or less marks an entry that has not been stored yet.
                    if (CurrentVirtualCenter.VirtualCenterId <= 0)
                    {
                        var virtualCenters = ViewModelLocatorResource.MainViewModel.NavigationVirtualCentersPageViewModel.VirtualCenters;
                        // Filled through ref by CheckDuplicateIp; a false result means a duplicate
                        // was found.
                        var duplicateMessage = "";
                        // Cast throws InvalidCastException for any item that is not a
                        // CredentialsWithUrl, and that exception ends in the catch below.
                        if (!CredentialsWithUrl.CheckDuplicateIp(CurrentVirtualCenter, virtualCenters.Cast<CredentialsWithUrl>().ToList(), ref duplicateMessage))
                        {
                            MessageBox.Show(Application.Current.TryFindResource("MessageBoxDuplicateInventory").ToString() + "\n" + duplicateMessage,
                                Application.Current.TryFindResource("MessageBoxDuplicateInventoryCaption").ToString(),
                                MessageBoxButton.OK);
                            // Leaves the window open so the address can be changed.
                            return;
                        }

                        CurrentVirtualCenter.Add();
                        MainWindow.IpcClient.PushMessage(Message.CommandType.Add, CurrentVirtualCenter);
                    }
                    else
                    {
                        CurrentVirtualCenter.Update();
                        // Drops the session kept for this entry, so none built from the previous
                        // address or credentials stays in the store.
                        SessionStore.RemoveSession(CurrentVirtualCenter);
                        MainWindow.IpcClient.PushMessage(Message.CommandType.Update, CurrentVirtualCenter);
                    }

                    // Refreshes the page after the write so it shows the stored state.
                    ViewModelLocatorResource.MainViewModel.NavigationVirtualCentersPageViewModel.UpdateFromDatabase();
                    (p as VirtualCenterView)?.Close();
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors reuse the caption of the failed login message.
                MessageBox.Show(ex.Message, Application.Current.TryFindResource("MessageBoxVsphereLoginFailedCaption").ToString(),
                    MessageBoxButton.OK);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}

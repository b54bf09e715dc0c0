using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.vSphere;
using EmergencyShutdown.UI.MVVM.Views.Windows;
using ViewModelLocator;
using static EmergencyShutdown.Shared.IpcBase;

namespace EmergencyShutdown.UI.MVVM.ViewModels.Windows
{
    /// <summary>
    /// Edits an ESXi host and the UPS units assigned to it. Saving requires a successful login with
    /// the entered credentials; a new host must also not share an address with a stored one.
    /// </summary>
    internal class WindowHostViewModel : NotifyPropertyChanged
    {
        /// <summary>
        /// Readonly. Values are copied in, so bindings keep pointing at one object.
        /// </summary>
        private readonly Host _currentHostModel = new Host();
        private ICommand _addOrUpdateHostCommand;

        private bool _isBusy;

        public Host CurrentHostModel
        {
            get => _currentHostModel;
            set
            {
                if (value != null)
                {
                    _currentHostModel.HostId = value.HostId;
                    _currentHostModel.Name = value.Name;
                    _currentHostModel.InternetProtocolAddress = value.InternetProtocolAddress;
                    _currentHostModel.Username = value.Username;
                    _currentHostModel.Password = value.Password;
                    _currentHostModel.Notes = value.Notes;
                    _currentHostModel.MinUpsOnline = value.MinUpsOnline;
                    // Set before SuspendVmsAtShutdownEnd, whose stored value it would otherwise override.
                    _currentHostModel.EnableMaintenanceMode = value.EnableMaintenanceMode;
                    _currentHostModel.SuspendVmsAtShutdownEnd = value.SuspendVmsAtShutdownEnd;
                    _currentHostModel.ShutdownHost = value.ShutdownHost;
                    // Not edited here, but Update writes every column, so the stored count is kept.
                    _currentHostModel.NumCpuPackages = value.NumCpuPackages;
                    _currentHostModel.UpsHosts = value.UpsHosts;
                    _currentHostModel.IsShuttingDown = value.IsShuttingDown;
                    _currentHostModel.IsShutdownCompleted = value.IsShutdownCompleted;
                }

                SelectedUpses = Upses.Where(kvp => _currentHostModel.UpsHosts
                    .Select(hua => hua.UpsId)
                    .Contains(kvp.Value)).ToList();

                OnPropertyChanged();
            }
        }

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (IsBusy == value)
                {
                    return;
                }

                _isBusy = value;
                OnPropertyChanged();
            }
        }

        public List<KeyValuePair<string, int>> Upses
        {
            get { return ViewModelLocatorResource.MainViewModel.UpsViewModel.Upses.Select(ups => new KeyValuePair<string, int>(ups.Name, ups.UpsId)).ToList(); }
        }

        public List<KeyValuePair<string, int>> SelectedUpses { get; set; }

        public ICommand AddOrUpdateHostCommand
        {
            get
            {
                return _addOrUpdateHostCommand ?? (_addOrUpdateHostCommand =
                           new RelayCommand(AddOrUpdateHost,
                                            o => CurrentHostModel != null && CurrentHostModel.IsValid));
            }
        }

        /// <summary>
        /// async void from a command. Exceptions end in a message box, and IsBusy is cleared in
        /// finally on every path.
        /// </summary>
        private async void AddOrUpdateHost(object p)
        {
            IsBusy = true;
            try
            {
                var loginSucceeded = false;
                await Task.Factory.StartNew(() =>
                {
                    // A session only for the check; the callback logs it out again.
                    var hostSession = new HostSession(CurrentHostModel, false);
                    loginSucceeded = hostSession.EnsureLogin(s => { hostSession.Logout(); }, 120000);
                });

                if (!loginSucceeded)
                {
                    MessageBox.Show(Application.Current.TryFindResource("MessageBoxVsphereLoginFailed").ToString(),
                        Application.Current.TryFindResource("MessageBoxVsphereLoginFailedCaption").ToString(),
                        MessageBoxButton.OK);
                    return;
                }

                // Assignments are rebuilt from the selection rather than merged.
                CurrentHostModel.UpsHosts.Clear();
                foreach (KeyValuePair<string, int> u in SelectedUpses)
                {
                    CurrentHostModel.UpsHosts.Add(new HostUpsAssignment()
                    {
                        HostId = CurrentHostModel.HostId,
                        UpsId = u.Value
                    });
                }

                if (CurrentHostModel.HostId <= 0)
                {
                    var hosts = ViewModelLocatorResource.MainViewModel.NavigationHostsPageViewModel.Hosts;
                    var duplicateMessage = "";
                    if (!CredentialsWithUrl.CheckDuplicateIp(CurrentHostModel, hosts.Cast<CredentialsWithUrl>().ToList(), ref duplicateMessage))
                    {
                        MessageBox.Show(Application.Current.TryFindResource("MessageBoxDuplicateInventory").ToString() + "\n" + duplicateMessage,
                            Application.Current.TryFindResource("MessageBoxDuplicateInventoryCaption").ToString(),
                            MessageBoxButton.OK);
                        return;
                    }

                    CurrentHostModel.Add();
                    MainWindow.IpcClient.PushMessage(Message.CommandType.Add, CurrentHostModel);
                }
                else
                {
                    // The shutdown flags stay as the service stored them.
                    CurrentHostModel.Update(true);
                    SessionStore.RemoveSession(CurrentHostModel);
                    MainWindow.IpcClient.PushMessage(Message.CommandType.Update, CurrentHostModel);
                }

                ViewModelLocatorResource.MainViewModel.NavigationHostsPageViewModel.UpdateFromDatabase();
                (p as HostView)?.Close();
            }
            catch (Exception ex)
            {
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

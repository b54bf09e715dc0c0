/*
 * Backs the window that creates or edits a UPS. Setting CurrentUpsModel reloads the manufacturer
 * list from the database and copies the given UPS's fields into one fixed Ups instance. It
 * resolves the manufacturer by name to an entry of UpsManufacturers, so a selection control bound
 * to that list finds a matching item. Saving first sends one SNMP v1 query for the manufacturer's
 * three OIDs to the UPS address and community on a worker task. Only when that succeeds is the UPS
 * added or updated, announced over IPC and the UPS list refreshed before the window closes.
 */
using System;

using System.Threading.Tasks;
using System.Windows;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using SnmpSharpNet;

using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.UI.MVVM.Views.Windows;
using Message = EmergencyShutdown.Shared.IpcBase.Message;
using ViewModelLocator;
using Application = System.Windows.Application;
using System.Runtime.CompilerServices;
using EmergencyShutdown.Shared.Database;

namespace EmergencyShutdown.UI.MVVM.ViewModels.Windows
{
    internal class WindowUpsViewModel : NotifyPropertyChanged
    {
        /// <summary>
        /// Kept for the view model's whole life; the setter copies values into it so bindings stay
        /// attached.
        /// </summary>
        private readonly Ups _currentUpsModel = new Ups();
        private ICommand _addOrUpdateUpsModelCommand;

        private bool _isBusy;

        public Ups CurrentUpsModel
        {
            get { return _currentUpsModel; }
            set
            {
                // The ObservableCollection constructor enumerates the query at once, so the list
                // is filled before the context is disposed.
                using (HypnOsContext context = new HypnOsContext())
                {
                    UpsManufacturers = new ObservableCollection<UpsManufacturer>(context.UpsManufacturers);
                }
                if (value != null)
                {
                    _currentUpsModel.UpsId = value.UpsId;
                    _currentUpsModel.Name = value.Name;
                    _currentUpsModel.Description = value.Description;
                    _currentUpsModel.InternetProtocolAddress = value.InternetProtocolAddress;
                    _currentUpsModel.SnmpCommunity = value.SnmpCommunity;
                    // Matched by Name, so the UPS points at the freshly loaded entry; no name
                    // match gives null.
                    _currentUpsModel.UpsManufacturer = value.UpsManufacturer == null ? null : UpsManufacturers.FirstOrDefault(i=>i.Name == value.UpsManufacturer.Name);
                    _currentUpsModel.UpsHosts = value.UpsHosts;
                    _currentUpsModel.UpsPhysicalHosts = value.UpsPhysicalHosts;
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

        /// <summary>
        /// Null until CurrentUpsModel is first set.
        /// </summary>
        public ObservableCollection<UpsManufacturer> UpsManufacturers { get; set; }

        public ICommand AddOrUpdateUpsModelCommand
        {
            get
            {
                return _addOrUpdateUpsModelCommand ?? (_addOrUpdateUpsModelCommand =
                           new RelayCommand(AddOrUpdateUpsModel,
                                            o => CurrentUpsModel != null && CurrentUpsModel.IsValid));
            }
        }


        /// <summary>
        /// async void from a command. Exceptions end in a message box, and IsBusy is cleared in
        /// finally on every path, including the early return after a failed query.
        /// </summary>
        private async void AddOrUpdateUpsModel(object p)
        {
            IsBusy = true;
            try
            {
                // StartNew over a method returning Task<bool> yields Task<Task<bool>>, so the
                // await gives the inner task; CanQueryTask always returns an already completed
                // task, so reading Result does not block.
                var queryResult = await Task.Factory.StartNew(CanQueryTask);
                if (!queryResult.Result)
                {
                    // The error was already shown by CanQueryTask; returning keeps the window open
                    // and nothing is saved.
                    return;
                }

                // An id of zero or less marks a UPS that has not been stored yet.
                if (CurrentUpsModel.UpsId <= 0)
                {
                    CurrentUpsModel.Add();
                    MainWindow.IpcClient.PushMessage(Message.CommandType.Add, CurrentUpsModel);
                }
                else
                {
                    CurrentUpsModel.Update();
                    MainWindow.IpcClient.PushMessage(Message.CommandType.Update, CurrentUpsModel);
                }

                // Refreshes the UPS list after the write so it shows the stored state.
                ViewModelLocatorResource.MainViewModel.UpsViewModel.UpdateFromDatabase();
                (p as UpsView)?.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.Current.TryFindResource("MessageBoxUpsSettingsCommunicationErrorMsg").ToString(), MessageBoxButton.OK);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Returns a completed task: true when the SNMP query answered, false after showing the
        /// error. With no manufacturer set, reading its OIDs throws and ends in the catch as false.
        /// </summary>
        private Task<bool> CanQueryTask()
        {
            try
            {
                SimpleSnmp snmp = new SimpleSnmp(CurrentUpsModel.InternetProtocolAddress, CurrentUpsModel.SnmpCommunity);

                // Requests all three manufacturer OIDs in a single SNMP v1 request.
                var result = snmp.Get(
                    SnmpVersion.Ver1,
                    new string[]
                    {
                        CurrentUpsModel.UpsManufacturer.OidName,
                        CurrentUpsModel.UpsManufacturer.OidTimeOnBattery,
                        CurrentUpsModel.UpsManufacturer.OidBatteryCapacity
                    });

                // Turns an invalid or empty answer into an exception so that both cases take the
                // same catch path and message box.
                if (!snmp.Valid || result == null)
                {
                    throw new SnmpException(Application.Current.TryFindResource("MessageBoxUpsSettingsNoConnectionErrorMsg").ToString());
                }
                
                return Task.FromResult(true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.Current.TryFindResource("MessageBoxUpsSettingsCommunicationErrorMsg").ToString(), MessageBoxButton.OK);
                return Task.FromResult(false);
            }
        }
    }
}

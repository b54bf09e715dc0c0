/*
 * Backs the settings window. CurrentSettings is one instance for the window's lifetime, and the
 * window's bindings edit its properties. The save command stores it with AddOrUpdate, closes the
 * window and then pushes it over IPC as an Update. The test mail command builds a Mailman from the
 * license held by the license view model and these settings. It delivers a test mail on a worker
 * task while IsBusy is set and shows any error in a message box.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using static EmergencyShutdown.Shared.IpcBase;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.Mailing;
using EmergencyShutdown.UI.MVVM.Views.Windows;

namespace EmergencyShutdown.UI.MVVM.ViewModels.Windows
{
    internal class WindowSettingsViewModel : NotifyPropertyChanged
    {
        private ICommand _addOrUpdateSettingsCommand;
        private bool _isBusy;
        private ICommand _sendTestMailCommand;

        /// <summary>
        /// Get-only, so the instance is never replaced; bindings change its properties directly.
        /// </summary>
        public Settings CurrentSettings { get; } = new Settings();
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                // No equality check, so a notification is raised on every set.
                _isBusy = value;
                OnPropertyChanged();
            }
        }
        public ICommand SendTestMailCommand
        {
            get
            {
                return _sendTestMailCommand ?? (_sendTestMailCommand =
                           new RelayCommand(p =>
                           {
                               SendMail();
                           }));
            }
        }

        /// <summary>
        /// async void, so the catch here is the only place its errors are handled; an exception
        /// thrown inside the task is rethrown at the await, and finally clears IsBusy on every
        /// path.
        /// </summary>
        private async void SendMail()
        {
            IsBusy = true;
            try
            {
                // Runs mail delivery off the UI thread so the window stays responsive while IsBusy
                // is set.
                await Task.Factory.StartNew(() =>
                {
                    var mailgun = new Mailman(ViewModelLocator.ViewModelLocatorResource.WindowLicenseViewModel.CurrentLicense, CurrentSettings);
                    // The test mail event is created with an empty object as its payload.
                    var mail = MailDefinitionFactory.Create(MailDefinitionFactory.MailEvent.TestMail, new object());
                    mailgun.Deliver(mail);
                });
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public ICommand AddOrUpdateSettingsCommand
        {
            get
            {
                return _addOrUpdateSettingsCommand ?? (_addOrUpdateSettingsCommand =
                           new RelayCommand(p =>
                           {
                               // Stores the settings first, then closes the window, then pushes
                               // the Update over IPC.
                               CurrentSettings.AddOrUpdate();
                               (p as SettingsView)?.Close();
                               MainWindow.IpcClient.PushMessage(Message.CommandType.Update, CurrentSettings);
                           },
                                           o => CurrentSettings != null && CurrentSettings.IsValid));
            }
        }
    }
}

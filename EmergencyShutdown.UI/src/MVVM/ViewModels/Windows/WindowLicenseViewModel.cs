/*
 * Backs the licence window and the main window's licence status. CurrentLicense has no backing
 * field, so every read goes to the database. After a key is applied or removed, the view model
 * raises the property's change and the bindings read the new row. Both commands are built once, on
 * their first get. Each change is written to the database first and then pushed to the service
 * over IPC.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.Database;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.UI.MVVM.Views.Windows;
using static EmergencyShutdown.Shared.IpcBase;

namespace EmergencyShutdown.UI.MVVM.ViewModels.Windows
{
    /// <summary>
    /// Shows the stored licence and applies or removes a licence key. A key is only applied when it
    /// decrypts, parses and its major version is not below this program's.
    /// </summary>
    internal class WindowLicenseViewModel : NotifyPropertyChanged
    {
        private ICommand _applyLicenseKeyCommand;
        private ICommand _removeLicenseCommand;

        /// <summary>
        /// Read from the database on every get; callers raise its change to refresh bindings.
        /// </summary>
        public License CurrentLicense => License.FromDatabase();

        /// <summary>
        /// The parameter is the key text typed in the LicenseView.
        /// </summary>
        public ICommand ApplyLicenseKeyCommand
        {
            get
            {
                // Enabled only when the parameter is a string with some non-whitespace text; any
                // other parameter type leaves the command disabled.
                return _applyLicenseKeyCommand ?? (_applyLicenseKeyCommand =
                           new RelayCommand(ApplyLicenseKey, o => !string.IsNullOrWhiteSpace(o as string)));
            }
        }

        public ICommand RemoveLicenseCommand
        {
            get
            {
                return _removeLicenseCommand ?? (_removeLicenseCommand =
                           new RelayCommand(p =>
                           {
                               var result = MessageBox.Show(Application.Current.TryFindResource("MessageBoxRemoveItem").ToString(),
                                   Application.Current.TryFindResource("MessageBoxRemoveLicenseCaption").ToString(), MessageBoxButton.OKCancel);
                               // Read after the confirmation closes, so a licence that is gone by
                               // then ends the command without any change.
                               var license = CurrentLicense;
                               if (result != MessageBoxResult.OK || license == null)
                               {
                                   return;
                               }

                               // Deletes the setting row keyed "License", then tells the service
                               // which licence was removed and refreshes the bindings.
                               new Setting { Key = "License" }.Remove();
                               MainWindow.IpcClient.PushMessage(Message.CommandType.Remove, license);
                               OnPropertyChanged(nameof(CurrentLicense));
                           }, o => CurrentLicense != null));
            }
        }

        private void ApplyLicenseKey(object p)
        {
            License license;
            try
            {
                // Whitespace around the pasted key is trimmed before decrypting. A failure to
                // decrypt or parse is logged and then handled like a null result, with the
                // invalid-key message.
                license = License.FromString(Encryption.Decrypt((p as string)?.Trim()));
            }
            catch (Exception e)
            {
                LogHandler.Log.Warn("The licence key does not decrypt or parse", e);
                license = null;
            }

            if (license == null)
            {
                MessageBox.Show(Application.Current.TryFindResource("MessageBoxLicenseInvalid").ToString(),
                    Application.Current.TryFindResource("MessageBoxLicenseInvalidCaption").ToString(), MessageBoxButton.OK);
                return;
            }

            bool versionValid;
            try
            {
                // The program's version is this assembly's, not the shared library's.
                versionValid = license.IsMajorLicenseVersionValid(Assembly.GetExecutingAssembly().GetName().Version);
            }
            catch (Exception e)
            {
                LogHandler.Log.Warn("The licence version does not parse", e);
                versionValid = false;
            }

            // A version that cannot be compared is treated like one that is too old.
            if (!versionValid)
            {
                MessageBox.Show(Application.Current.TryFindResource("MessageBoxLicenseVersionTooOld").ToString(),
                    Application.Current.TryFindResource("MessageBoxLicenseInvalidCaption").ToString(), MessageBoxButton.OK);
                return;
            }

            // The licence is stored before it is pushed over IPC, and only then do the bindings
            // refresh.
            license.AddOrUpdate();
            MainWindow.IpcClient.PushMessage(Message.CommandType.Add, license);
            OnPropertyChanged(nameof(CurrentLicense));
        }
    }
}

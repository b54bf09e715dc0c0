using System.Windows;
using ViewModelLocator;

namespace EmergencyShutdown.UI.MVVM.Views.Windows
{
    public partial class SettingsView : Window
    {
        public SettingsView()
        {
            InitializeComponent();
            DataContext = ViewModelLocatorResource.WindowSettingsViewModel;
            // A PasswordBox does not bind; it shows the stored password and writes back each change.
            PasswordInput.Password = ViewModelLocatorResource.WindowSettingsViewModel.CurrentSettings.DecryptedSmtpPassword ?? "";
        }

        private void PasswordInput_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ViewModelLocatorResource.WindowSettingsViewModel.CurrentSettings.DecryptedSmtpPassword = PasswordInput.Password;
        }
    }
}

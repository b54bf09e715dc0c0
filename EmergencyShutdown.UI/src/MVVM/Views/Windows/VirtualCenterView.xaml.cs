using System.Windows;
using ViewModelLocator;

namespace EmergencyShutdown.UI.MVVM.Views.Windows
{
    public partial class VirtualCenterView : Window
    {
        public VirtualCenterView()
        {
            InitializeComponent();
            DataContext = ViewModelLocatorResource.WindowVirtualCenterViewModel;
            // A PasswordBox does not bind; it shows the stored password and writes back each change.
            PasswordInput.Password = ViewModelLocatorResource.WindowVirtualCenterViewModel.CurrentVirtualCenter.DecryptedPassword ?? "";
        }

        private void PasswordInput_PasswordChanged(object sender, RoutedEventArgs e)
        {
            ViewModelLocatorResource.WindowVirtualCenterViewModel.CurrentVirtualCenter.DecryptedPassword = PasswordInput.Password;
        }
    }
}

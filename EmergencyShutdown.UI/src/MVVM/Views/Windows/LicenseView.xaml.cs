/*
 * Licence window bound to the shared WindowLicenseViewModel, the same instance the main window's
 * status uses.
 */
using System.Windows;
using ViewModelLocator;

namespace EmergencyShutdown.UI.MVVM.Views.Windows
{
    public partial class LicenseView : Window
    {
        public LicenseView()
        {
            InitializeComponent();
            DataContext = ViewModelLocatorResource.WindowLicenseViewModel;
        }
    }
}

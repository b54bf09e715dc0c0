/*
 * UPS window whose bindings all go to the one shared WindowUpsViewModel instance.
 */
using System.Windows;
using ViewModelLocator;

namespace EmergencyShutdown.UI.MVVM.Views.Windows
{
    public partial class UpsView : Window
    {
        public UpsView()
        {
            InitializeComponent();
            DataContext = ViewModelLocatorResource.WindowUpsViewModel;
        }
    }
}

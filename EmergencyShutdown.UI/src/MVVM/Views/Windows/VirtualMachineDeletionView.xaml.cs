using System.Windows;
using ViewModelLocator;

namespace EmergencyShutdown.UI.MVVM.Views.Windows
{
    public partial class VirtualMachineDeletionView : Window
    {
        public VirtualMachineDeletionView()
        {
            InitializeComponent();
            DataContext = ViewModelLocatorResource.WindowVirtualMachineDeletionViewModel;
        }

        /// <summary>
        /// The only way to DialogResult true; Cancel and closing the window give false.
        /// </summary>
        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}

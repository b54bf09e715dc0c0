/*
 * Main window code-behind. The constructor records the instance, gives the ribbon, status bar and
 * licence status their own data contexts, and opens the first navigation page. Data grids drop
 * their selection on a click into empty space, and the shutdown-order grid passes its selected
 * items to the view model's command.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EmergencyShutdown.UI.MVVM.Views.Navigation;
using ViewModelLocator;

namespace EmergencyShutdown.UI.MVVM.Views.Windows
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The owner of every dialog.
        /// </summary>
        public static MainWindow Instance { get; private set; }

        /// <summary>
        /// Set by App before the window is created.
        /// </summary>
        internal static IpcClient IpcClient { get; set; }

        public MainWindow()
        {
            InitializeComponent();
            Instance = this;

            DataContext = ViewModelLocatorResource.MainViewModel;
            RibbonBar.DataContext = ViewModelLocatorResource.RibbonViewModel;
            StatusBarView.DataContext = ViewModelLocatorResource.StatusBarViewModel;
            LicenseStatus.DataContext = ViewModelLocatorResource.WindowLicenseViewModel;

            // Runs after all data contexts are set. Pages are added in ViewModelLocatorResource's
            // order, so the UPS page is the one shown at start.
            ViewModelLocatorResource.MainViewModel.ChangeNavigationPageCommand.Execute(ViewModelLocatorResource.MainViewModel.NavigationPageViewModels.First());
        }

        private void DataGrid_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Helper.UnselectDataGridRowIfClickedOnWhiteArea(sender, e);
        }

        private void ShutdownOrder_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ViewModelLocatorResource.MainViewModel.ShutdownOrderViewModel.SelectionChangedCommand.Execute(((DataGrid)sender).SelectedItems);
        }
    }
}

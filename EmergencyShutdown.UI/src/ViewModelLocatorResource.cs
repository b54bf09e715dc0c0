using System.Windows;
using EmergencyShutdown.UI.MVVM.ViewModels;
using EmergencyShutdown.UI.MVVM.ViewModels.Navigation;
using EmergencyShutdown.UI.MVVM.ViewModels.Windows;

namespace ViewModelLocator
{
    /// <summary>
    /// The one instance of each shared view model. Created on first access, which reads the
    /// database, so the strings dictionary must already be merged.
    /// </summary>
    internal static class ViewModelLocatorResource
    {
        // The page constructors read these three, so they are created before the pages.
        public static StatusBarViewModel StatusBarViewModel { get; } = new StatusBarViewModel();
        public static WindowLicenseViewModel WindowLicenseViewModel { get; } = new WindowLicenseViewModel();
        public static MainViewModel MainViewModel { get; } = new MainViewModel();

        public static RibbonViewModel RibbonViewModel { get; } = new RibbonViewModel();
        public static WindowUpsViewModel WindowUpsViewModel { get; } = new WindowUpsViewModel();
        public static WindowHostViewModel WindowHostViewModel { get; } = new WindowHostViewModel();
        public static WindowPhysicalHostViewModel WindowPhysicalHostViewModel { get; } = new WindowPhysicalHostViewModel();
        public static WindowVirtualCenterViewModel WindowVirtualCenterViewModel { get; } = new WindowVirtualCenterViewModel();
        public static WindowScriptViewModel WindowScriptViewModel { get; } = new WindowScriptViewModel();
        public static WindowSettingsViewModel WindowSettingsViewModel { get; } = new WindowSettingsViewModel();
        public static WindowVirtualMachineDeletionViewModel WindowVirtualMachineDeletionViewModel { get; } = new WindowVirtualMachineDeletionViewModel();

        static ViewModelLocatorResource()
        {
            // The hosts page constructor also loads the UPS list that the UPS page shows.
            var pages = MainViewModel.NavigationPageViewModels;
            pages.Add(new UpsesPageViewModel { Name = PageName("NavigationUpses") });
            pages.Add(new HostsPageViewModel { Name = PageName("NavigationHosts") });
            pages.Add(new PhysicalHostsPageViewModel { Name = PageName("NavigationPhysicalHosts") });
            pages.Add(new VirtualCentersPageViewModel { Name = PageName("NavigationVirtualCenters") });
            pages.Add(new ShutdownOrderPageViewModel { Name = PageName("NavigationShutdownOrder") });
        }

        private static string PageName(string key)
        {
            return Application.Current.TryFindResource(key)?.ToString();
        }
    }
}

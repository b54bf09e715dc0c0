/*
 * Holds the top-level UI state: a list of navigation page view models, the page now shown, a busy
 * flag and one lazily created instance of each detail view model. ChangeNavigationPageCommand
 * passes a page object to ChangeNavigationViewModel. That method moves the IsSelected flag from
 * the old page to the matching entry in NavigationPageViewModels, and reloads the shutdown order
 * from the database when that page is chosen. The typed Navigation…PageViewModel accessors look
 * pages up in the same list, so it must hold a page of each type before they are read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.UI.MVVM.ViewModels.Navigation;

namespace EmergencyShutdown.UI.MVVM.ViewModels
{
    internal class MainViewModel : NotifyPropertyChanged
    {
        private ICommand _changeNavigationPageCommand;
        private IPageViewModel _currentNavigationPageViewModel;
        private HostViewModel _hostViewModel;
        private bool _isBusy;

        private List<IPageViewModel> _navigationPageViewModels;
        private PhysicalHostViewModel _physicalHostViewModel;
        private ShutdownOrderViewModel _shutdownOrderViewModel;

        private UpsViewModel _upsViewModel;

        private VirtualCenterViewModel _virtualCenterViewModel;

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                // Assigning the current value returns early, so no change notification is raised
                // for a repeated assignment.
                if (value == IsBusy)
                {
                    return;
                }

                _isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }
        
        /// <summary>
        /// Created once on first read; the parameter is cast to IPageViewModel, so a command
        /// parameter of any other type throws InvalidCastException.
        /// </summary>
        public ICommand ChangeNavigationPageCommand =>
            _changeNavigationPageCommand ??= new RelayCommand(p => ChangeNavigationViewModel((IPageViewModel)p));

        public IPageViewModel CurrentNavigationPageViewModel
        {
            get => _currentNavigationPageViewModel;
            set
            {
                if (_currentNavigationPageViewModel == value)
                {
                    return;
                }

                _currentNavigationPageViewModel = value;
                OnPropertyChanged(nameof(CurrentNavigationPageViewModel));
            }
        }

        /// <summary>
        /// Created empty on first read; the typed accessors below and ChangeNavigationViewModel all
        /// search this same list.
        /// </summary>
        public List<IPageViewModel> NavigationPageViewModels => _navigationPageViewModels ??= new List<IPageViewModel>();

        /// <summary>
        /// First() throws InvalidOperationException when no page of that type is in the list, so
        /// each accessor needs its page added beforehand.
        /// </summary>
        public UpsesPageViewModel NavigationUpsesPageViewModel => NavigationPageViewModels.OfType<UpsesPageViewModel>().First();
        public HostsPageViewModel NavigationHostsPageViewModel => NavigationPageViewModels.OfType<HostsPageViewModel>().First();
        public PhysicalHostsPageViewModel NavigationPhysicalHostsPageViewModel => NavigationPageViewModels.OfType<PhysicalHostsPageViewModel>().First();
        public VirtualCentersPageViewModel NavigationVirtualCentersPageViewModel => NavigationPageViewModels.OfType<VirtualCentersPageViewModel>().First();
        public ShutdownOrderPageViewModel NavigationShutdownOrderPageViewModel => NavigationPageViewModels.OfType<ShutdownOrderPageViewModel>().First();

        /// <summary>
        /// Each detail view model is created on first access and the same instance is returned to
        /// every later reader.
        /// </summary>
        public UpsViewModel UpsViewModel => _upsViewModel ??= new UpsViewModel();

        public PhysicalHostViewModel PhysicalHostViewModel => _physicalHostViewModel ??= new PhysicalHostViewModel();

        public HostViewModel HostViewModel => _hostViewModel ??= new HostViewModel();

        public VirtualCenterViewModel VirtualCenterViewModel => _virtualCenterViewModel ??= new VirtualCenterViewModel();

        public ShutdownOrderViewModel ShutdownOrderViewModel => _shutdownOrderViewModel ??= new ShutdownOrderViewModel();
        
        /// <summary>
        /// Pages are matched by runtime type, not by reference, so a new instance of a page type
        /// still activates the instance held in the list.
        /// </summary>
        private void ChangeNavigationViewModel(IPageViewModel navigationViewModel)
        {
            if (CurrentNavigationPageViewModel != null)
            {
                CurrentNavigationPageViewModel.IsSelected = false;
            }

            // FirstOrDefault yields null when no page of that type is in the list; the current
            // page then becomes null and no page is marked selected.
            CurrentNavigationPageViewModel =
                NavigationPageViewModels.FirstOrDefault(vm => vm.GetType() == navigationViewModel.GetType());

            // The shutdown order is reloaded every time its page is opened, so the list picks up
            // database changes made on other pages.
            if(CurrentNavigationPageViewModel != null && CurrentNavigationPageViewModel.GetType() == typeof(ShutdownOrderPageViewModel))
            {
                ShutdownOrderViewModel.UpdateFromDatabase();
            }

            if (CurrentNavigationPageViewModel != null)
            {
                CurrentNavigationPageViewModel.IsSelected = true;
            }
        }
    }
}

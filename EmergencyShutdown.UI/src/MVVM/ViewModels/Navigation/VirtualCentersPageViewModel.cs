/*
 * Backs the page that lists VirtualCenter records from the database and offers edit and remove
 * commands for the selected one. UpdateFromDatabase loads the records detached, restores the
 * selection by VirtualCenterId and copies flagged property values from the previous instances onto
 * the reloaded ones. It runs at construction and after each removal. The selection is mirrored
 * into MainViewModel.VirtualCenterViewModel, and editing opens a modal dialog fed through
 * ViewModelLocator. Removal also drops the cached session and sends a Remove message to the
 * background service.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.Database;
using static EmergencyShutdown.Shared.IpcBase.Message;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.vSphere;
using EmergencyShutdown.UI.MVVM.Views.Windows;
using Microsoft.EntityFrameworkCore;
// ReSharper disable ForCanBeConvertedToForeach

namespace EmergencyShutdown.UI.MVVM.ViewModels.Navigation
{
    internal class VirtualCentersPageViewModel : BasePageViewModel
    {
        #region Ctor

        public VirtualCentersPageViewModel()
        {
            UpdateFromDatabase();
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Both command fields are created on the first read of their properties and reused after
        /// that.
        /// </summary>
        private ICommand             _editVirtualCenterCommand;
        private ICommand             _removeVirtualCenterCommand;
        private VirtualCenter        _selectedVirtualCenter;
        /// <summary>
        /// Replaced wholesale on each reload.
        /// </summary>
        private ObservableCollection<VirtualCenter> _virtualCenters;

        #endregion
        
        #region Properties

        public VirtualCenter SelectedVirtualCenter
        {
            get => _selectedVirtualCenter;
            set
            {
                // Reassigning the held value returns early, so neither the notification nor the
                // push to VirtualCenterViewModel repeats.
                if (_selectedVirtualCenter == value)
                    return;
                _selectedVirtualCenter = value;
                OnPropertyChanged();
                ViewModelLocator.ViewModelLocatorResource.MainViewModel.VirtualCenterViewModel.CurrentVirtualCenter = _selectedVirtualCenter;
            }
        }

        public ObservableCollection<VirtualCenter> VirtualCenters
        {
            get => _virtualCenters;
            set
            {
                // Raises PropertyChanged on every assignment, so bindings follow the replaced
                // collection.
                _virtualCenters = value;
                OnPropertyChanged();
            }
        }

        #endregion
        
        #region Commands
        
        public ICommand EditVirtualCenterCommand
        {
            get
            {
                return _editVirtualCenterCommand ?? (_editVirtualCenterCommand = new RelayCommand(p =>
                                                                                                  {
                                                                                                      // The dialog view model gets the selection before
                                                                                                      // the window is created. ShowDialog blocks until the
                                                                                                      // modal window closes.
                                                                                                      ViewModelLocator.ViewModelLocatorResource.WindowVirtualCenterViewModel.CurrentVirtualCenter = SelectedVirtualCenter;
                                                                                                      var editWindow = new VirtualCenterView() {Owner = MainWindow.Instance};
                                                                                                      editWindow.ShowDialog();
                                                                                                  }));
            }
        }



        public ICommand RemoveVirtualCenterCommand
        {
            get
            {
                return _removeVirtualCenterCommand ?? (_removeVirtualCenterCommand = new RelayCommand(p =>
                                                                                                      {
                                                                                                          string question = Application.Current.TryFindResource("MessageBoxRemoveItem").ToString();
                                                                                                          string caption = Application.Current.TryFindResource("MessageBoxRemoveVcenterCaption").ToString();
                                                                                                          MessageBoxResult result =
                                                                                                                  MessageBox.Show(question,
                                                                                                                                  caption,
                                                                                                                                  MessageBoxButton.OKCancel);
                                                                                                          if (result != MessageBoxResult.OK)
                                                                                                              return;
                                                                                                          // Delete the row, drop the cached session, notify
                                                                                                          // the service with Remove, then reload the list.
                                                                                                          SelectedVirtualCenter.Remove();
                                                                                                          SessionStore.RemoveSession(SelectedVirtualCenter);
                                                                                                          MainWindow.IpcClient.PushMessage(CommandType.Remove, SelectedVirtualCenter);
                                                                                                          // The reload stays last because it may replace
                                                                                                          // SelectedVirtualCenter, which the calls above use
                                                                                                          // as the record chosen when the command ran.
                                                                                                          UpdateFromDatabase();
                                                                                                      }, o => _selectedVirtualCenter != null));
            }
        }

        #endregion

        #region Methods

        public void UpdateFromDatabase()
        {
            // Held so flagged values can be copied to the reloaded instances. It is null on the
            // first call from the constructor.
            var oldVirtualCenters = VirtualCenters;
            using (var db = new HypnOsContext())
            {
                // Captured before the list is replaced. Afterwards the reloaded instance with the
                // same VirtualCenterId is selected, or null when SingleOrDefault finds none.
                var currentVirtualCenter = SelectedVirtualCenter;
                // No relations are included here, so only the VirtualCenter rows themselves are
                // loaded, detached.
                VirtualCenters = new ObservableCollection<VirtualCenter>(db.VirtualCenters.AsNoTracking());
                if (currentVirtualCenter != null)
                    SelectedVirtualCenter = _virtualCenters.SingleOrDefault(i => currentVirtualCenter.VirtualCenterId == i.VirtualCenterId);
            }

            // Runs after the selection is restored, so the selected instance is among those
            // updated. A record no longer in the database is paired with a null target.
            oldVirtualCenters?.ToList().ForEach(ovc => PropertyCopier<VirtualCenter, CopyFlagAttribute>.CopyFlaggedProperties(ovc, VirtualCenters.SingleOrDefault(vc => vc.VirtualCenterId == ovc.VirtualCenterId)));
        }

        #endregion
    }
}

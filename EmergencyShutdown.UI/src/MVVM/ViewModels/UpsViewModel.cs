/*
 * Lists UPS records from the database and lets the user edit or delete the selected one. Editing
 * hands the selected UPS to the shared UPS window view model and opens the dialog. Deleting
 * removes the row, sends a Remove message over MainWindow.IpcClient and reloads.
 * UpdateFromDatabase replaces the collection with fresh, untracked copies, then restores the
 * selection and carries flagged property values over from the previous list.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.Database;
using static EmergencyShutdown.Shared.IpcBase;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.UI.MVVM.Views.Windows;
using Microsoft.EntityFrameworkCore;

namespace EmergencyShutdown.UI.MVVM.ViewModels
{
    class UpsViewModel : NotifyPropertyChanged
    {
        #region Readable / Writable Properties

        private Ups _selectedUpsModel;

        public Ups SelectedUpsModel
        {
            get => _selectedUpsModel;
            set
            {
                // Reference comparison: reassigning the same object raises no change.
                if (_selectedUpsModel == value) return;
                _selectedUpsModel = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Ups> _upses;

        public ObservableCollection<Ups> Upses
        {
            get => _upses;
            set
            {
                _upses = value;
                OnPropertyChanged();
            }
        }
        #endregion

        #region Commands


        public ICommand EditUpsCommand
        {
            get
            {
                return _editUpsCommand ?? (_editUpsCommand = new RelayCommand(
                    p =>
                    {
                        // Passes the selected instance itself, so edits in the dialog act on the
                        // object shown in this list.
                        ViewModelLocator.ViewModelLocatorResource.WindowUpsViewModel.CurrentUpsModel = SelectedUpsModel;
                        new UpsView { Owner = MainWindow.Instance }.ShowDialog();
                    }
                ));
            }
        }

        private ICommand _editUpsCommand;

        public ICommand RemoveUpsCommand
        {
            get
            {
                return _removeUpsCommand ?? (_removeUpsCommand = new RelayCommand(
                    p =>
                    {
                        var result = MessageBox.Show(
                            Application.Current.TryFindResource("MessageBoxRemoveItem").ToString(),
                            Application.Current.TryFindResource("MessageBoxRemoveUpsCaption").ToString(),
                            MessageBoxButton.OKCancel);

                        if (result != MessageBoxResult.OK)
                            return;

                        // The row is deleted from the database first. The same object is then
                        // pushed to the service as a Remove, and the list is reloaded.
                        SelectedUpsModel.Remove();
                        // Sent after the database delete, reusing the same in-memory object.
                        MainWindow.IpcClient.PushMessage(Message.CommandType.Remove, SelectedUpsModel);

                        // Reloading makes the deleted UPS drop out of Upses.
                        UpdateFromDatabase();
                    },
                    o =>
                    {
                        // Removal is enabled only for a selected UPS with no attached hosts and no
                        // attached physical hosts.
                        return SelectedUpsModel !=null && SelectedUpsModel.UpsHosts.Count <= 0
                                                       && SelectedUpsModel.UpsPhysicalHosts.Count <= 0;

                    }
                ));
            }
        }

        private ICommand _removeUpsCommand;

        #endregion

        #region MainFunctions

        public void UpdateFromDatabase()
        {
            // The old list is kept so its flagged property values can be carried over below.
            var outDated = Upses;
            using (var ctx = new HypnOsContext())
            {
                // Every row becomes a new instance, so the selection is matched again by UpsId; if
                // that UPS is gone, the selection becomes null.
                var selectedUpsModel = SelectedUpsModel;
                // Loads hosts, physical hosts and manufacturer with each UPS, since the removal
                // check reads UpsHosts and UpsPhysicalHosts; AsNoTracking because the context is
                // disposed right after.
                Upses =
                    new ObservableCollection<Ups>(
                        ctx.Upses.Include(i => i.UpsHosts).Include(i => i.UpsPhysicalHosts).Include(i => i.UpsManufacturer)
                            .AsNoTracking());

                if (selectedUpsModel != null)
                {
                    SelectedUpsModel = _upses.FirstOrDefault(i => selectedUpsModel.UpsId == i.UpsId);
                }

            }
            if (outDated != null)
            {
                // For each old item, properties marked with CopyFlagAttribute are copied onto the
                // new item with the same UpsId.
                outDated.ToList().ForEach(ou =>
                    PropertyCopier<Ups, CopyFlagAttribute>.CopyFlaggedProperties(ou,
                        Upses.SingleOrDefault(u => u.UpsId == ou.UpsId)));
            }
        }
        #endregion
    }
}

/*
 * Loads a vCenter's virtual machines when a VirtualCenter is assigned. The setter marks the view
 * model busy, then a background task gets or creates a session from SessionStore and logs in. It
 * then binds the session's VirtualMachines to VirtualMachinesViewSource, sorted by shutdown tier
 * and name. A continuation clears IsBusy and logs any exception.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Data;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.vSphere;

namespace EmergencyShutdown.UI.MVVM.ViewModels
{
    class VirtualCenterViewModel : HostVcViewModelBase
    {
        #region Fields

        private VirtualCenter _currentVirtualCenter;

        public VirtualCenter CurrentVirtualCenter
        {
            get => _currentVirtualCenter;
            set
            {
                _currentVirtualCenter = value;
                OnPropertyChanged();
                // Assigning null only notifies; no session is opened and IsBusy keeps its value.
                if (_currentVirtualCenter == null)
                    return;
                // Set before the task starts, so the busy state covers the whole login.
                IsBusy = true;
                //Login to fill the treeview.
                Task.Factory.StartNew(() =>
                {
                    //create session
                    Session = SessionStore.GetOrAddSession(new VirtualCenterSession(CurrentVirtualCenter, false));
                    //enable syncronization to prevent crash while enumerating
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // The collection is filled off the UI thread, so it is registered with its
                        // own lock object, on the dispatcher thread, before any binding enumerates
                        // it.
                        BindingOperations.EnableCollectionSynchronization(Session.VirtualMachines, new object());
                    });

                    //renew session + waiting for it while loading details for vm's
                    if (Session.EnsureLogin(HostViewModel.createSessionLoginCallback(Session), 120000))
                    {

                        // The view source belongs to the UI thread, so its source and sort are set
                        // through its dispatcher, and only when EnsureLogin reports success.
                        VirtualMachinesViewSource.Dispatcher.Invoke(() =>
                        {
                            VirtualMachinesViewSource.Source = Session.VirtualMachines;
                            VirtualMachinesViewSource.SortDescriptions.Clear();
                            // Sort keys are indexer paths into each machine's Attributes:
                            // ShutdownTier first, then name, both ascending.
                            VirtualMachinesViewSource.SortDescriptions.Add(new SortDescription("Attributes[ShutdownTier]", ListSortDirection.Ascending));
                            VirtualMachinesViewSource.SortDescriptions.Add(new SortDescription("Attributes[name]", ListSortDirection.Ascending));

                            VirtualMachinesViewSource.View.Refresh();
                        });
                    }
                }).ContinueWith(t =>
                {
                    // Cleared whether the login succeeded, failed or threw.
                    IsBusy = false;
                    // t.Exception is an AggregateException wrapping whatever the background task
                    // threw.
                    if (t.Exception != null)
                        LogHandler.Log.Error(string.Empty, t.Exception);
                });
            }
        }
        #endregion
    }
}

/*
 * When a host model is assigned, opens a session for it and binds the session's machine list to
 * the inherited view source, sorted by shutdown tier and then by name. The work runs on a worker
 * task, UI-bound steps go through the dispatcher, and IsBusy covers the whole attempt.
 */
namespace EmergencyShutdown.UI.MVVM.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Data;
    using EmergencyShutdown.Shared;
    using EmergencyShutdown.Shared.MVVM.Models;
    using EmergencyShutdown.Shared.vSphere;
    using Vim25Api;

    internal class HostViewModel : HostVcViewModelBase
    {
        /// <summary>
        /// WPF uses this lock to synchronize access to the session's VirtualMachines when the
        /// collection changes off the UI thread.
        /// </summary>
        private readonly object _lock = new object();

        private Host _currentHostModel;

        public Host CurrentHostModel
        {
            get
            {
                return this._currentHostModel;
            }

            // There is no equality check, so each assignment, even of the same host, starts
            // another session and login attempt.
            set
            {
                this._currentHostModel = value;

                base.OnPropertyChanged("CurrentHostModel");

                // Assigning null only clears the model and notifies; no session work starts.
                if (this._currentHostModel == null)
                {
                    return;
                }

                // IsBusy is cleared once the login work on the worker thread has ended.
                this.IsBusy = true;

                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    this.Session = SessionStore.GetOrAddSession(new HostSession(this.CurrentHostModel, false));

                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // Synchronization is enabled on the UI thread before the collection is
                        // bound as a source.
                        BindingOperations.EnableCollectionSynchronization(this.Session.VirtualMachines, this._lock);
                    });

                    // Binding and sorting happen only when EnsureLogin returns true; on false the
                    // view keeps its previous source.
                    if (this.Session.EnsureLogin(HostViewModel.createSessionLoginCallback(this.Session), 120 * 1000))
                    {
                        this.VirtualMachinesViewSource.Dispatcher.Invoke(() =>
                        {
                            this.VirtualMachinesViewSource.Source = this.Session.VirtualMachines;

                            this.VirtualMachinesViewSource.SortDescriptions.Clear();
                            // For example, a tier 1 machine sorts above a tier 2 machine, and
                            // machines sharing a tier sort by name.
                            this.VirtualMachinesViewSource.SortDescriptions.Add(new SortDescription("Attributes[ShutdownTier]", ListSortDirection.Ascending));
                            this.VirtualMachinesViewSource.SortDescriptions.Add(new SortDescription("Attributes[name]", ListSortDirection.Ascending));
                            this.VirtualMachinesViewSource.View.Refresh();
                        });
                    }
                }).ContinueWith(t =>
                {
                    // Cleared whether the login succeeded, failed or threw.
                    this.IsBusy = false;
                    if (t.Exception != null)
                    {
                        LogHandler.Log.Error(string.Empty, t.Exception);
                    }
                });
            }
        }

        /// <summary>
        /// The returned callback ignores the user session and asks the captured session to create
        /// its filters, passing an empty continuation.
        /// </summary>
        internal static Action<UserSession> createSessionLoginCallback(BaseSession session)
        {
            return (UserSession userSession) =>
            {
                session.CreateFilters(() => { });
            };
        }

        public HostViewModel()
        {
        }
    }
}

/*
 * Acts on the script attached to the virtual machine selected from a session's machine list. Each
 * command is built on first read and then cached, and both its action and its enabled test read
 * the selected machine at call time. Adding or editing opens the shared script window as a modal
 * dialog. Running and removing a script are reported to MainWindow's IPC client. Derived view
 * models set Session, fill VirtualMachinesViewSource and toggle IsBusy.
 */
namespace EmergencyShutdown.UI.MVVM.ViewModels
{
    using System.Windows.Input;
    using System.Windows.Data;
    using EmergencyShutdown.Shared.Database;
    using EmergencyShutdown.Shared.MVVM;
    using EmergencyShutdown.Shared.MVVM.Models;
    using static EmergencyShutdown.Shared.IpcBase.Message;
    using EmergencyShutdown.Shared.vSphere;
    using EmergencyShutdown.UI.MVVM.Views.Windows;
    using System.Windows;
    using System.Diagnostics;
    using System;
    using System.Linq;

    public class HostVcViewModelBase : NotifyPropertyChanged
    {
        private bool _isBusy;
        private BaseSession _session;
        private ManagedObjectReferenceEx _selectedVirtualMachine;

        /// <summary>
        /// Every script command reads this backing field when it runs, so changing the selection
        /// changes what the commands act on.
        /// </summary>
        public ManagedObjectReferenceEx SelectedVirtualMachine
        {
            get
            {
                return this._selectedVirtualMachine;
            }

            set
            {
                if (this._selectedVirtualMachine == value)
                {
                    return;
                }

                this._selectedVirtualMachine = value;
                base.OnPropertyChanged("SelectedVirtualMachine");
            }
        }

        #region AddScriptCommand
        /// <summary>
        /// Cache for AddScriptCommand, filled on the first read of the property.
        /// </summary>
        public ICommand _addScriptCommand;

        public ICommand AddScriptCommand
        {
            get
            {
                return this._addScriptCommand ?? (this._addScriptCommand =
                    new RelayCommand(p =>
                    {
                        // The instance UUID attribute is the key of the VirtualMachines table; the
                        // Guid constructor throws if the attribute value is not a GUID string.
                        Guid instanceUuid = new Guid(_selectedVirtualMachine.Attributes["summary.config.instanceUuid"].ToString());

                        VirtualMachine vm;
                        using (var context = new HypnOsContext())
                        {
                            vm = context.VirtualMachines.Find(instanceUuid);
                        }

                        // A machine with no database row gets no script, and the command ends
                        // silently.
                        if (vm == null)
                        {
                            return;
                        }

                        // Settings are reloaded on each run so the window gets the current wait
                        // period.
                        Settings settings = new Settings();
                        settings.GetValuesFromDatabase();

                        // Minutes become seconds for the window, e.g. 5 minutes gives 300;
                        // Convert.ToUInt16 throws OverflowException if the product is negative or
                        // above 65535, that is, over 1092 minutes.
                        ViewModelLocator.ViewModelLocatorResource.WindowScriptViewModel.Reset(new Script() { VirtualMachine = vm }, Convert.ToUInt16(settings.TierMainSectionWaitPeriodInMinutes * 60));
                        // ShowDialog blocks until the script window closes, with MainWindow as its
                        // owner.
                        new ScriptView() { Owner = MainWindow.Instance }.ShowDialog();
                    },
                    o =>
                    {
                        // Adding is offered only while the selected machine has no script, the
                        // reverse of the other script commands.
                        return _selectedVirtualMachine != null && _selectedVirtualMachine.Script == null;
                    }
                    ));
            }
        }
        #endregion AddScriptCommand

        #region EditScriptCommand
        public ICommand _editScriptCommand;

        public ICommand EditScriptCommand
        {
            get
            {
                return this._editScriptCommand ?? (this._editScriptCommand =
                    new RelayCommand(p =>
                    {
                        Settings settings = new Settings();
                        settings.GetValuesFromDatabase();

                        // The existing script is passed in instead of a new one, with the same
                        // main-section wait period as for adding.
                        ViewModelLocator.ViewModelLocatorResource.WindowScriptViewModel.Reset(_selectedVirtualMachine.Script, Convert.ToUInt16(settings.TierMainSectionWaitPeriodInMinutes * 60));
                        new ScriptView() { Owner = MainWindow.Instance }.ShowDialog();
                    },
                    o =>
                    {
                        return _selectedVirtualMachine != null && _selectedVirtualMachine.Script != null;
                    }
                    ));
            }
        }
        #endregion EditScriptCommand

        #region ExecuteScriptCommand
        public ICommand _executeScriptCommand;

        public ICommand ExecuteScriptCommand
        {
            get
            {
                return this._executeScriptCommand ?? (this._executeScriptCommand =
                    new RelayCommand(p =>
                    {
                        // The action repeats the script check because ICommand.Execute can be
                        // called without CanExecute being consulted first.
                        if (_selectedVirtualMachine.Script == null)
                        {
                            return;
                        }

                        // Both texts come from application resources; TryFindResource returns null
                        // for a missing key, and ToString would then throw.
                        var result = MessageBox.Show(Application.Current.TryFindResource("MessageBoxExecuteScript").ToString(),
                            Application.Current.TryFindResource("MessageBoxExecuteScriptCaption").ToString(), MessageBoxButton.OKCancel, MessageBoxImage.Question);

                        if (result != MessageBoxResult.OK)
                        {
                            return;
                        }

                        // Only a message carrying the script goes to the IPC client; nothing in
                        // this view model runs it.
                        MainWindow.IpcClient.PushMessage(CommandType.Execute, _selectedVirtualMachine.Script);
                    },
                    o =>
                    {
                        // With no selection or no script the command is disabled before any
                        // database query.
                        if (_selectedVirtualMachine == null || _selectedVirtualMachine.Script == null)
                        {
                            return false;
                        }

                        // The run state is read from the database on every query, not from the
                        // held Script object. A second run is refused while one is Executing. The
                        // script row is expected to exist.
                        using (var context = new HypnOsContext())
                        {
                            return context.Scripts.First(s => s.ScriptId == _selectedVirtualMachine.Script.ScriptId).LastRunState != Script.ScriptRunState.Executing;
                        }
                    }
                    ));
            }
        }
        #endregion ExecuteScriptCommand

        /// <summary>
        /// Derived view models raise this while a session is being prepared; it notifies only when
        /// the value changes.
        /// </summary>
        public bool IsBusy
        {
            get { return this._isBusy; }
            set
            {
                if (this._isBusy == value)
                {
                    return;
                }

                this._isBusy = value;
                base.OnPropertyChanged("IsBusy");
            }
        }

        #region OpenScriptEditorCommand
        public ICommand _openScriptEditorCommand;

        public ICommand OpenScriptEditorCommand
        {
            get
            {
                return this._openScriptEditorCommand ?? (this._openScriptEditorCommand =
                    new RelayCommand(p =>
                    {
                        try
                        {
                            // The quotes keep a path with spaces together as one argument; any
                            // exception from starting the process is replaced by an information
                            // message.
                            Process.Start("PowerShell_Ise.exe", $"\"{_selectedVirtualMachine.Script.ScriptPath}\"");
                        }
                        catch (Exception)
                        {
                            MessageBox.Show(Application.Current.TryFindResource("MessageBoxOpenScriptEditorFailure").ToString(),
                                Application.Current.TryFindResource("MessageBoxOpenScriptEditorFailureCaption").ToString(), MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    },
                    o =>
                    {
                        return _selectedVirtualMachine != null && _selectedVirtualMachine.Script != null;
                    }
                    ));
            }
        }
        #endregion OpenScriptEditorCommand

        #region RemoveScriptCommand
        public ICommand _removeScriptCommand;

        public ICommand RemoveScriptCommand
        {
            get
            {
                return this._removeScriptCommand ?? (this._removeScriptCommand =
                    new RelayCommand(p =>
                    {
                        // Cancel or closing the box leaves the script and the machine untouched.
                        var result = MessageBox.Show(Application.Current.TryFindResource("MessageBoxRemoveItem").ToString(),
                            Application.Current.TryFindResource("MessageBoxRemoveScriptCaption").ToString(), MessageBoxButton.OKCancel);

                        if (result != MessageBoxResult.OK)
                        {
                            return;
                        }

                        // The machine is captured first because its Script link is cleared below
                        // and the script itself is removed.
                        var virtualMachine = _selectedVirtualMachine.Script.VirtualMachine;
                        _selectedVirtualMachine.Script.Remove();
                        virtualMachine.Script = null;
                        
                        // SessionStore receives the machine with its cleared script before the
                        // VmScript message is pushed.
                        SessionStore.UpdateScriptForAllActiveSessions(virtualMachine);
                        
                        MainWindow.IpcClient.PushMessage(CommandType.VmScript, virtualMachine);
                    },
                    o =>
                    {
                        return _selectedVirtualMachine != null && _selectedVirtualMachine.Script != null;
                    }
                    ));
            }
        }
        #endregion RemoveScriptCommand

        /// <summary>
        /// Unlike the other properties, Session notifies on every assignment, even of the same
        /// value.
        /// </summary>
        public BaseSession Session
        {
            get { return this._session; }
            set
            {
                this._session = value;
                base.OnPropertyChanged("Session");
            }
        }

        /// <summary>
        /// Sorted view over the session's machines; derived view models assign its source and sort
        /// order.
        /// </summary>
        public CollectionViewSource VirtualMachinesViewSource { get; set; }

        public HostVcViewModelBase()
        {
            // Live sorting lets rows move when a sorted property changes, without a manual
            // Refresh.
            VirtualMachinesViewSource = new CollectionViewSource { IsLiveSortingRequested = true };
        }
    }
}

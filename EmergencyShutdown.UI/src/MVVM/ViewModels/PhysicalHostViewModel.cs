/*
 * Acts on the scripts of a selected physical host, using the same script window, confirmation
 * boxes and IPC messages as the virtual machine view model. The host and the script are selected
 * separately: adding needs only the host, while editing, running, opening and removing act on
 * SelectedScript. Commands are built on first read and cached in the private fields, and every
 * enabled test reads the current selection. New and edited scripts get the pre-section wait
 * period, not the main-section one.
 */
namespace EmergencyShutdown.UI.MVVM.ViewModels
{
    using System.Windows.Input;
    using System.Linq;
    using EmergencyShutdown.Shared.Database;
    using EmergencyShutdown.Shared.MVVM;
    using EmergencyShutdown.Shared.MVVM.Models;
    using static EmergencyShutdown.Shared.IpcBase.Message;
    using EmergencyShutdown.UI.MVVM.Views.Windows;
    using System.Windows;
    using System.Diagnostics;
    using System;

    internal class PhysicalHostViewModel : NotifyPropertyChanged
    {
        /// <summary>
        /// Each command instance is created on the first read of its property and returned
        /// unchanged afterwards.
        /// </summary>
        private ICommand _addScriptCommand;
        private ICommand _editScriptCommand;
        private ICommand _executeScriptCommand;
        private ICommand _removeScriptCommand;
        private ICommand _openScriptEditorCommand;
        private PhysicalHost _selectedPhysicalHost;
        /// <summary>
        /// Set independently of SelectedPhysicalHost; RemoveScriptCommand needs both to be set.
        /// </summary>
        private Script _selectedScript;

        public PhysicalHost SelectedPhysicalHost
        {
            get
            {
                return this._selectedPhysicalHost;
            }

            set
            {
                if (this._selectedPhysicalHost == value)
                {
                    return;
                }

                this._selectedPhysicalHost = value;
                base.OnPropertyChanged("SelectedPhysicalHost");
            }
        }

        public Script SelectedScript
        {
            get
            {
                return this._selectedScript;
            }

            set
            {
                if (this._selectedScript == value)
                {
                    return;
                }

                this._selectedScript = value;
                base.OnPropertyChanged("SelectedScript");
            }
        }

        #region AddScriptCommand
        public ICommand AddScriptCommand
        {
            get
            {
                return this._addScriptCommand ?? (this._addScriptCommand =
                    new RelayCommand(p =>
                    {
                        Settings settings = new Settings();
                        settings.GetValuesFromDatabase();

                        // The new script is bound to the host, and the pre-section minutes are
                        // turned into seconds, e.g. 2 minutes gives 120; a result above 65535
                        // makes Convert.ToUInt16 throw.
                        ViewModelLocator.ViewModelLocatorResource.WindowScriptViewModel.Reset(new Script() { PhysicalHost = this.SelectedPhysicalHost }, Convert.ToUInt16(settings.TierPreSectionWaitPeriodInMinutes * 60));
                        new ScriptView() { Owner = MainWindow.Instance }.ShowDialog();
                    },
                    p =>
                    {
                        // True only for a selected host with no scripts yet; the null check comes
                        // first, so Count is read only on a non-null host.
                        return this._selectedPhysicalHost != null && this._selectedPhysicalHost?.Scripts.Count < 1;
                    }
                    ));
            }
        }
        #endregion AddScriptCommand

        #region EditScriptCommand
        public ICommand EditScriptCommand
        {
            get
            {
                return this._editScriptCommand ?? (this._editScriptCommand =
                    new RelayCommand(p =>
                    {
                        Settings settings = new Settings();
                        settings.GetValuesFromDatabase();

                        // The window is reset with the current SelectedScript and the pre-section
                        // wait period in seconds; this command is built without an enabled test.
                        ViewModelLocator.ViewModelLocatorResource.WindowScriptViewModel.Reset(this.SelectedScript, Convert.ToUInt16(settings.TierPreSectionWaitPeriodInMinutes * 60));
                        new ScriptView() { Owner = MainWindow.Instance }.ShowDialog();
                    }
                    ));
            }
        }
        #endregion EditScriptCommand

        #region ExecuteScriptCommand
        public ICommand ExecuteScriptCommand
        {
            get
            {
                return this._executeScriptCommand ?? (this._executeScriptCommand =
                    new RelayCommand(p =>
                    {
                        // The confirmation comes first, and any answer other than OK ends the
                        // command without contacting the IPC client.
                        var result = MessageBox.Show(Application.Current.TryFindResource("MessageBoxExecuteScript").ToString(),
                            Application.Current.TryFindResource("MessageBoxExecuteScriptCaption").ToString(), MessageBoxButton.OKCancel, MessageBoxImage.Question);

                        if (result != MessageBoxResult.OK)
                        {
                            return;
                        }

                        // SelectedScript is sent as it is held in memory, while the enabled test
                        // checks the run state stored in the database.
                        MainWindow.IpcClient.PushMessage(CommandType.Execute, this.SelectedScript);
                    },
                    p =>
                    {
                        // With no selected script the command is disabled without a database
                        // query.
                        if (this._selectedScript == null)
                        {
                            return false;
                        }

                        // The run state is read from the database on each query, so a script that
                        // is still Executing cannot be started again. The row for the selected
                        // script is expected to exist.
                        using (var context = new HypnOsContext())
                        {
                            return context.Scripts.First(s => s.ScriptId == this._selectedScript.ScriptId).LastRunState != Script.ScriptRunState.Executing;
                        }
                    }
                    ));
            }
        }
        #endregion ExecuteScriptCommand

        #region OpenScriptEditorCommand
        public ICommand OpenScriptEditorCommand
        {
            get
            {
                return this._openScriptEditorCommand ?? (this._openScriptEditorCommand =
                    new RelayCommand(p =>
                    {
                        try
                        {
                            // As for virtual machines, the quoted path keeps spaces intact, and
                            // any failure to start the process shows an information box instead.
                            Process.Start("PowerShell_Ise.exe", $"\"{this._selectedScript.ScriptPath}\"");
                        }
                        catch(Exception)
                        {
                            MessageBox.Show(Application.Current.TryFindResource("MessageBoxOpenScriptEditorFailure").ToString(),
                                Application.Current.TryFindResource("MessageBoxOpenScriptEditorFailureCaption").ToString(), MessageBoxButton.OK, MessageBoxImage.Information);
                        }
                    },
                    p =>
                    {
                        return this._selectedScript != null;
                    }
                    ));
            }
        }
        #endregion OpenScriptEditorCommand

        #region RemoveScriptCommand
        public ICommand RemoveScriptCommand
        {
            get
            {
                return this._removeScriptCommand ?? (this._removeScriptCommand =
                    new RelayCommand(p =>
                    {
                        var result = MessageBox.Show(Application.Current.TryFindResource("MessageBoxRemoveItem").ToString(),
                            Application.Current.TryFindResource("MessageBoxRemoveScriptCaption").ToString(), MessageBoxButton.OKCancel);

                        if (result != MessageBoxResult.OK)
                        {
                            return;
                        }

                        // The script's own Remove runs first, then the script is taken out of the
                        // host's Scripts list; SelectedScript still refers to it afterwards.
                        this.SelectedScript.Remove();
                        // No session update or IPC message follows, unlike removal for a virtual
                        // machine.
                        this.SelectedPhysicalHost.Scripts.Remove(this.SelectedScript);
                    },
                    p =>
                    {
                        // Removal needs both selections because the script is detached from
                        // SelectedPhysicalHost's list.
                        return this._selectedScript != null && this._selectedPhysicalHost != null;
                    }
                    ));
            }
        }
        #endregion RemoveScriptCommand
    }
}

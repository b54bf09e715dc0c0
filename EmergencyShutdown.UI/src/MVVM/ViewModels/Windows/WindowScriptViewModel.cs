/*
 * Backs the window that edits a script's path, test script path and wait period. Reset loads a
 * Script and the tier section wait. The CurrentScript setter copies the three edited values into
 * separate fields, so the dialog's edits leave the Script untouched until the save command writes
 * them back. Saving adds or updates by ScriptId and, when the script has a virtual machine,
 * refreshes active sessions for it and pushes a VmScript message over IPC. Errors show a message
 * box, and the window closes in every case.
 */
using System;
using System.Windows;
using System.Windows.Input;
using static EmergencyShutdown.Shared.IpcBase;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.vSphere;
using EmergencyShutdown.UI.MVVM.Views.Windows;
using Microsoft.Win32;

namespace EmergencyShutdown.UI.MVVM.ViewModels.Windows
{
    public class WindowScriptViewModel : NotifyPropertyChanged
    {
        /// <summary>
        /// Not readonly: unlike the other window view models, the setter replaces this reference
        /// with the given Script.
        /// </summary>
        private Script _currentScript = new Script();
        private ICommand _addOrUpdateScriptCommand;
        /// <summary>
        /// Edit buffer for the dialog, copied into CurrentScript only by AddOrUpdateScript.
        /// </summary>
        private ushort _executionWaitPeriodInSeconds;

        private string _scriptPath;
        private ICommand _selectScriptFileCommand;
        private ICommand _selectTestScriptFileCommand;
        private string _testScriptPath;

        public ICommand AddOrUpdateScriptCommand
        {
            get
            {
                return _addOrUpdateScriptCommand ?? (_addOrUpdateScriptCommand =
                           new RelayCommand(AddOrUpdateScript,
                               o =>
                               {
                                   if (_currentScript == null) return false;

                                   // Validates a throwaway Script built from the buffered values,
                                   // so the check covers unsaved edits without changing
                                   // CurrentScript.
                                   var checkIfisValidScript =
                                       new Script()
                                       {
                                           ExecutionWaitPeriodInSeconds = ExecutionWaitPeriodInSeconds,
                                           ScriptPath = ScriptPath,
                                           TestScriptPath = TestScriptPath
                                       };
                                   return checkIfisValidScript.IsValid;
                               }));
            }
        }
        public Script CurrentScript
        {
            get { return _currentScript; }
            // Only Reset sets this.
            private set
            {
                if (value != null)
                {
                    _currentScript = value;
                    // Writes the backing fields directly, so only the CurrentScript notification
                    // is raised here, not those of ScriptPath, ExecutionWaitPeriodInSeconds or
                    // TestScriptPath.
                    _scriptPath = _currentScript.ScriptPath;
                    _executionWaitPeriodInSeconds = _currentScript.ExecutionWaitPeriodInSeconds;
                    _testScriptPath = _currentScript.TestScriptPath;
                }
                OnPropertyChanged();
            }
        }
        public ushort ExecutionWaitPeriodInSeconds
        {
            get { return _executionWaitPeriodInSeconds; }
            set
            {
                _executionWaitPeriodInSeconds = value;
                OnPropertyChanged();
                // WaitPeriodExceedsTierPreSectionWait is computed from this value, so it is
                // notified along with it.
                OnPropertyChanged(nameof(WaitPeriodExceedsTierPreSectionWait));
            }
        }
        public string ScriptPath
        {
            get { return _scriptPath; }
            set
            {
                // A null value keeps the old path, but the notification is still raised.
                if (value != null)
                {
                    _scriptPath = value;
                }
                OnPropertyChanged();
            }
        }
        public ICommand SelectScriptFileCommand
        {
            get
            {
                return _selectScriptFileCommand ?? (_selectScriptFileCommand = new RelayCommand(p =>
                {
                    // The filter only lists .ps1 files.
                    var dlg = new OpenFileDialog()
                    {
                        DefaultExt = ".ps1",
                        Filter = "(.ps1)|*.ps1"
                    };

                    // ShowDialog returns a nullable bool; false and null both leave ScriptPath
                    // unchanged.
                    if (dlg.ShowDialog() != true)
                    {
                        return;
                    }

                    ScriptPath = dlg.FileName;
                }, o => true));
            }
        }
        public ICommand SelectTestScriptFileCommand
        {
            get
            {
                return _selectTestScriptFileCommand ?? (_selectTestScriptFileCommand = new RelayCommand(p =>
                {
                    var dlg = new OpenFileDialog()
                    {
                        DefaultExt = ".ps1",
                        Filter = "(.ps1)|*.ps1"
                    };

                    if (dlg.ShowDialog() != true)
                    {
                        return;
                    }

                    TestScriptPath = dlg.FileName;
                }, o => true));
            }
        }
        /// <summary>
        /// Same null rule as ScriptPath: null keeps the old value and still notifies.
        /// </summary>
        public string TestScriptPath
        {
            get => _testScriptPath;
            set
            {
                if (value != null)
                {
                    _testScriptPath = value;
                }
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Set only by Reset and raises no notification.
        /// </summary>
        public ushort TierSectionWaitPeriodInSeconds { get; private set; }
        /// <summary>
        /// With a tier wait of 60 and a script wait of 90 this is true; equal values give false.
        /// </summary>
        public bool WaitPeriodExceedsTierPreSectionWait => TierSectionWaitPeriodInSeconds < ExecutionWaitPeriodInSeconds;

        /// <summary>
        /// Loads the script first, then the tier wait that the wait period check compares against.
        /// </summary>
        public void Reset(Script script, ushort tierSectionWaitPeriod)
        {
            CurrentScript = script;
            TierSectionWaitPeriodInSeconds = tierSectionWaitPeriod;
        }

        private void AddOrUpdateScript(object p)
        {
            try
            {
                // Copies the buffered edits into the Script before it is written.
                CurrentScript.ExecutionWaitPeriodInSeconds = ExecutionWaitPeriodInSeconds;
                CurrentScript.ScriptPath = ScriptPath;
                CurrentScript.TestScriptPath = TestScriptPath;

                // An id of zero or less marks a script that has not been stored yet.
                if (CurrentScript.ScriptId <= 0)
                {
                    CurrentScript.Add();
                }
                else
                {
                    CurrentScript.Update();
                }

                // Runs only for a script tied to a virtual machine, and only after the database
                // write succeeded.
                if (CurrentScript.VirtualMachine != null)
                {
                    SessionStore.UpdateScriptForAllActiveSessions(CurrentScript.VirtualMachine);
                    MainWindow.IpcClient.PushMessage(Message.CommandType.VmScript, CurrentScript.VirtualMachine);
                }
            }
            catch (Exception e)
            {
                // Any failure above lands here; the caption text comes from the application's
                // resources.
                MessageBox.Show(e.Message, Application.Current.TryFindResource("MessageBoxScriptUpdateFailedCaption").ToString(), MessageBoxButton.OK);
            }
            finally
            {
                (p as ScriptView)?.Close();
            }
        }
    }
}

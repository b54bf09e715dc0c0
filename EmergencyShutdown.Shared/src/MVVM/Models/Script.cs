/*
 * Persisted PowerShell script owned by a physical host or a VM, with a tier, a wait period and
 * last-run details. LastRun and LastRunState write themselves through Update when set from the
 * Windows service assembly and always notify listeners. A static dictionary gives one lock per
 * ScriptId. RunAsync runs a script file in its own PowerShell instance, stops it if the caller's
 * token fires first, and returns the final invocation state with the collected output. The two
 * handler factories build callbacks that log verbose and error records tagged with a script
 * identifier.
 */
using EmergencyShutdown.Shared.Database;
using EmergencyShutdown.Shared.MVVM.Utils;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Management.Automation;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace EmergencyShutdown.Shared.MVVM.Models {
    [Serializable]
    public class Script : BaseModel, IShutdownObject {
        /// <summary>
        /// Unsigned 16-bit, so 0 to 65535 seconds.
        /// </summary>
        public ushort ExecutionWaitPeriodInSeconds { get; set; }

        [NotMapped]
        public bool IsTimeout { get; set; }

        public DateTime? LastRun {
            get { return _lastRun; }
            set {
                if (_lastRun == value) {
                    return;
                }
                _lastRun = value;
                // Persisting comes before the notification, so listeners react after the row is
                // written.
                if (Assembly.GetCallingAssembly ().FullName.Contains ("EmergencyShutdown.WindowsService")) {
                    Update ();
                }
                OnPropertyChanged (nameof (LastRun));
            }
        }

        public object ScriptExecutionFlagLock {
            get {
                // Keyed by ScriptId alone, so every instance loaded for one script row shares the
                // lock.
                return _executionFlagLocks.GetOrAdd (ScriptId, new object ());
            }
        }

        public ScriptRunState LastRunState {
            get { return _lastRunState; }
            set {
                if (_lastRunState == value) {
                    return;
                }
                _lastRunState = value;
                if (Assembly.GetCallingAssembly ().FullName.Contains ("EmergencyShutdown.WindowsService")) {
                    Update ();
                }
                OnPropertyChanged (nameof (LastRunState));
            }
        }

        private DateTime? _lastRun;
        private ScriptRunState _lastRunState;
        private string _scriptPath;
        private ShutdownTier _shutdownTier;

        private static ConcurrentDictionary<int, object> _executionFlagLocks = new ConcurrentDictionary<int, object> ();

        [NotMapped]
        public string Descriptor {
            get {
                // The physical host name wins over the VM. For a host "srv1", path C:\s.ps1 and ID
                // 4 this gives "srv1 (C:\s.ps1, ID=4)"; with only a VM "db" it gives "VM db
                // (C:\s.ps1, ID=4)"; with neither, just "C:\s.ps1, ID=4".
                var ownerName = PhysicalHost?.Name ?? (VirtualMachine != null ? "VM " + VirtualMachine.Name : null);
                var scriptInfo = $"{ScriptPath}, ID={ScriptId}";
                return string.IsNullOrEmpty (ownerName) ? scriptInfo : $"{ownerName} ({scriptInfo})";
            }
        }

        public PhysicalHost PhysicalHost { get; set; }

        public int ScriptId { get; set; }

        public string ScriptPath {
            get {
                return _scriptPath;
            }
            set {
                if (_scriptPath == value) {
                    return;
                }
                _scriptPath = value;
                OnPropertyChanged (nameof (ScriptPath));
            }
        }

        public ShutdownTier ShutdownTier {
            get { return _shutdownTier; }
            set {
                // Unlike the other setters, this notifies even when the tier is unchanged.
                _shutdownTier = value;
                OnPropertyChanged (nameof (ShutdownTier));
            }
        }

        public Script() {
            // ScriptPath and TestScriptPath are what IsValid checks.
            ValidationProperties = new[] { "ScriptPath", "TestScriptPath" };
        }

        public string TestScriptPath { get; set; }

        public VirtualMachine VirtualMachine { get; set; }

        /// <summary>
        /// Ties the nullable UUID to the VirtualMachine navigation; null means no VM owner.
        /// </summary>
        [ForeignKey ("VirtualMachine")]
        public Guid? VirtualMachineUuid { get; set; }

        /// <summary>
        /// Asynchronously runs the <see cref="PowerShell"/> script at path <paramref name="scriptPath"/>.
        /// <para />
        /// Optionally takes an <see cref="Action{T1, T2}"/> for error data handling and
        /// another <see cref="Action{T1, T2}"/> for verbose data handling.
        /// </summary>
        /// <param name="scriptPath">The path of the script to run.</param>
        /// <param name="cancellationToken">A <see cref="Task"/> may listen to this very token to notice that this PS script should shut down.</param>
        /// <param name="errorDataHandler">An optional <see cref="Action{T1, T2}"/> for error data handling.</param>
        /// <param name="verboseDataHandler">An optional <see cref="Action{T1, T2}"/> for verbose data handling.</param>
        /// <returns>A <see cref="ScriptResult"/>, holding the <see cref="PSInvocationState"/> and the output of the script.</returns>
        public static async Task<ScriptResult> RunAsync(string scriptPath, CancellationToken cancellationToken, Action<object, DataAddedEventArgs> errorDataHandler = null, Action<object, DataAddedEventArgs> verboseDataHandler = null) {

            // FileInfo turns a relative path into a full one for the file read below.
            var fileInfo = new FileInfo (scriptPath);

            using (var powerShell = PowerShell.Create ()) {
                if (errorDataHandler != null) {
                    powerShell.Streams.Error.DataAdded += (sender, e) => errorDataHandler.Invoke (sender, e);
                }

                if (verboseDataHandler != null) {
                    powerShell.Streams.Verbose.DataAdded += (sender, e) => verboseDataHandler.Invoke (sender, e);
                    // The preference is set in the runspace and run on its own. Clearing the
                    // commands keeps it out of the script run, while the variable stays in the
                    // session, so the script's verbose messages reach the stream.
                    powerShell.AddScript ("$VerbosePreference='continue';");
                    powerShell.Invoke ();
                    powerShell.Commands.Clear ();
                }

                // Signals the polling task to end once the script is done.
                CancellationTokenSource endCancelTaskTokenSource = new CancellationTokenSource ();

                // Polls every 500 ms and finishes only when the caller cancels or the script ends;
                // winning the race below means the caller cancelled.
                Task cancelTask = Task.Run (async () => {
                    while (true) {
                        if (cancellationToken.IsCancellationRequested || endCancelTaskTokenSource.Token.IsCancellationRequested) {
                            return;
                        }
                        await Task.Delay (500);
                    }
                }, endCancelTaskTokenSource.Token);

                var output = new PSDataCollection<PSObject> ();

                try {
                    powerShell.AddScript (File.ReadAllText (fileInfo.FullName));

                    // BeginInvoke writes results into output; the empty end callback never calls
                    // EndInvoke, so a failing script does not throw here and shows up only in the
                    // invocation state.
                    var powerShellTask = Task.Factory.FromAsync (powerShell.BeginInvoke<PSObject, PSObject> (null, output), (res) => { });

                    if (await Task.WhenAny (cancelTask, powerShellTask) == powerShellTask) {
                        endCancelTaskTokenSource.Cancel ();
                    }
                    else {
                        //Uh-oh, we actually caught a timeout
                        powerShell.Stop ();
                    }
                    await powerShellTask;
                }
                finally {
                    // Also ends the polling loop when reading the file or starting the pipeline
                    // throws.
                    endCancelTaskTokenSource.Cancel ();
                }

                var result = new ScriptResult ();
                // For example Completed, Failed or Stopped.
                result.PsInvocationState = powerShell.InvocationStateInfo.State;
                result.Output = output;
                return result;
            }

        }

        public static Action<object, DataAddedEventArgs> GenerateVerboseDataHandler(string scriptIdentifier) => (sender, e) => {
            // If the sender is not a verbose collection, a fixed placeholder is logged in place of
            // the message.
            var stream = sender as PSDataCollection<VerboseRecord>;
            LogHandler.Log.Debug ($"Script '{scriptIdentifier}': {stream?[e.Index].Message ?? "VERBOSE STREAM NULL"}");
        };

        public enum ScriptRunState {
            None,
            Executing,
            Success,
            Failure
        }

        public static Action<object, DataAddedEventArgs> GenerateErrorDataHandler(string scriptIdentifier) => (sender, e) => {
            var stream = sender as PSDataCollection<ErrorRecord>;
            string errMsg;
            if (stream == null) {
                errMsg = "ERROR STREAM NULL";
            }
            else {
                var errEvent = stream[e.Index];
                // Prefers ErrorDetails, then the exception message, then a placeholder, and always
                // appends the script stack trace.
                errMsg = errEvent.ErrorDetails?.Message ?? errEvent.Exception?.Message ?? ">>NO ERROR MESSAGE FOUND<<";
                errMsg += $" ({errEvent.ScriptStackTrace})";
            }
            LogHandler.Log.Error ($"Script '{scriptIdentifier}': {errMsg}");
        };

        public void Remove() {
            using (var db = new HypnOsContext ()) {
                db.Scripts.Remove (this);
                db.SaveChanges ();
            }
        }

        public void Update() {
            using (var db = new HypnOsContext ()) {
                db.Scripts.Update (this);
                db.SaveChanges ();
            }
        }

        public void Add() {
            using (var db = new HypnOsContext ()) {
                // In EF Core, Attach tracks the whole graph and marks an entity whose generated
                // key is unset as Added, so a new script is inserted while a related owner that
                // already has a key is left untouched.
                db.Attach (this);
                db.SaveChanges ();
            }
        }

        protected override string GetValidationError(string propertyName) {
            string error = null;

            switch (propertyName) {
                case nameof (ScriptPath):
                    // ScriptPath is required and must exist on disk; TestScriptPath may be empty
                    // but must exist if given.
                    if (string.IsNullOrEmpty (ScriptPath) || !File.Exists (ScriptPath)) {
                        error = "*";
                    }
                    break;
                case nameof (TestScriptPath):
                    if (!string.IsNullOrEmpty (TestScriptPath) && !File.Exists (TestScriptPath)) {
                        error = "*";
                    }
                    break;
            }

            return error;
        }

    }

    /// <summary>
    /// Pairs the final pipeline state with everything the script wrote to its output.
    /// </summary>
    public struct ScriptResult {
        public PSInvocationState PsInvocationState { get; set; }
        public PSDataCollection<PSObject> Output { get; set; }
    }
}

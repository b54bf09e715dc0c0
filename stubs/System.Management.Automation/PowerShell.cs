// Stand-in for Windows PowerShell's hosting API, which runs scripts through PowerShell 7 (pwsh):
// each run starts
//   pwsh -NoLogo -NoProfile -NonInteractive -OutputFormat xml -Command "& ([scriptblock]::Create([Console]::In.ReadToEnd()))"
// (with TERM=dumb, NO_COLOR=1), writes the script to its stdin (wrapped: each script base64-encoded
// into a script block of its own, dot-sourced) and reads back the CLIXML of stdout (output objects)
// and stderr (error, verbose, warning and information records). pwsh is the file
// named by the environment variable PWSH, else `pwsh` on PATH. Exit code 0 means Completed, any
// other Failed (`throw` exits 1); Stop() kills the process and the run ends Stopped.
// pwsh writes its CLIXML only when it ends, so records arrive (and DataAdded fires) after the run.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace System.Management.Automation {

    public enum PSInvocationState {
        NotStarted,
        Running,
        Stopping,
        Stopped,
        Completed,
        Failed,
        Disconnected
    }

    public sealed class PSInvocationStateInfo {
        internal PSInvocationStateInfo(PSInvocationState state) {
            State = state;
        }

        public PSInvocationState State { get; }
    }

    /// <summary>The script text that the next run will execute.</summary>
    public sealed class PSCommand {
        private readonly List<string> _scripts = new List<string> ();

        internal void Add(string script) => _scripts.Add (script);

        internal string Text => string.Join ("\n", _scripts);

        public void Clear() => _scripts.Clear ();
    }

    public sealed class PSDataStreams {
        public PSDataCollection<ErrorRecord> Error { get; } = new PSDataCollection<ErrorRecord> ();
        public PSDataCollection<VerboseRecord> Verbose { get; } = new PSDataCollection<VerboseRecord> ();
    }

    public sealed class PowerShell : IDisposable {
        // Write-Host would land in the output objects under -OutputFormat xml; in a hosted runspace it
        // goes to the information stream, so send it there.
        private const string Prelude =
            "function Write-Host { param([Parameter(Position = 0, ValueFromPipeline = $true, ValueFromRemainingArguments = $true)] $Object, " +
            "[switch] $NoNewline, $Separator = ' ', $ForegroundColor, $BackgroundColor) " +
            "process { Write-Information -MessageData (($Object | ForEach-Object { \"$_\" }) -join $Separator) } }\n";

        private readonly object _lock = new object ();
        // Scripts run by Invoke() earlier: replayed (their output dropped) before each later run, so
        // what they set stays in force as it would in a runspace.
        private readonly List<string> _kept = new List<string> ();
        private Process _process;
        private Task _run;
        private bool _stopRequested;

        private PowerShell() {
        }

        public static PowerShell Create() => new PowerShell ();

        public PSCommand Commands { get; } = new PSCommand ();

        public PSDataStreams Streams { get; } = new PSDataStreams ();

        public PSInvocationStateInfo InvocationStateInfo { get; private set; } = new PSInvocationStateInfo (PSInvocationState.NotStarted);

        public PowerShell AddScript(string script) {
            Commands.Add (script);
            return this;
        }

        /// <summary>Runs the script now and returns its output objects.</summary>
        public Collection<PSObject> Invoke() {
            var output = new PSDataCollection<PSObject> ();
            string script = Commands.Text;
            Start (script, output.Add).Wait ();
            _kept.Add (script);
            return new Collection<PSObject> (output.ToList ());
        }

        /// <summary>Starts the script in the background; its output objects go to <paramref name="output"/>.</summary>
        public IAsyncResult BeginInvoke<TInput, TOutput>(PSDataCollection<TInput> input, PSDataCollection<TOutput> output) {
            if (output == null) {
                throw new ArgumentNullException (nameof (output));
            }
            if (input != null && input.Count > 0) {
                throw new NotSupportedException ("This stand-in does not pipe input objects into a script.");
            }
            return Start (Commands.Text, o => output.Add ((TOutput) (object) o));
        }

        /// <summary>Kills the running script, if any; the run ends Stopped.</summary>
        public void Stop() {
            Task run;
            lock (_lock) {
                if (_process == null || InvocationStateInfo.State != PSInvocationState.Running) {
                    return;
                }
                _stopRequested = true;
                InvocationStateInfo = new PSInvocationStateInfo (PSInvocationState.Stopping);
                try {
                    KillTree (_process);
                }
                catch (InvalidOperationException) { // it has just exited
                }
                catch (Win32Exception) {
                }
                run = _run;
            }
            if (run != null && Task.CurrentId != run.Id) {
                run.Wait ();
            }
        }

        public void Dispose() {
            Stop ();
        }

        private Task Start(string script, Action<PSObject> addOutput) {
            lock (_lock) {
                if (InvocationStateInfo.State == PSInvocationState.Running || InvocationStateInfo.State == PSInvocationState.Stopping) {
                    throw new InvalidOperationException ("The PowerShell object is already running a script.");
                }
                // Each script becomes a script block of its own (so its line numbers and a param() block
                // stay as written), dot-sourced so that all of them share one scope.
                var text = new StringBuilder (Prelude);
                foreach (var kept in _kept) {
                    text.Append ("try { $null = ").Append (DotSource (kept)).Append (" *>&1 } catch { }\n");
                }
                text.Append (DotSource (script)).Append ('\n');

                var startInfo = new ProcessStartInfo (FindPwsh (),
                    "-NoLogo -NoProfile -NonInteractive -OutputFormat xml -Command \"& ([scriptblock]::Create([Console]::In.ReadToEnd()))\"") {
                    UseShellExecute = false,
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                    StandardOutputEncoding = new UTF8Encoding (false),
                    StandardErrorEncoding = new UTF8Encoding (false),
                    CreateNoWindow = true
                };
                startInfo.EnvironmentVariables["TERM"] = "dumb";
                startInfo.EnvironmentVariables["NO_COLOR"] = "1";

                var process = Process.Start (startInfo);
                _process = process;
                _stopRequested = false;
                InvocationStateInfo = new PSInvocationStateInfo (PSInvocationState.Running);
                var stdout = new Pipe (process.StandardOutput);
                var stderr = new Pipe (process.StandardError);
                try {
                    // Raw UTF-8 bytes: the StreamWriter of StandardInput takes its encoding from the locale.
                    byte[] bytes = new UTF8Encoding (false).GetBytes (text.ToString ());
                    process.StandardInput.BaseStream.Write (bytes, 0, bytes.Length);
                    process.StandardInput.BaseStream.Flush ();
                    process.StandardInput.Close ();
                }
                catch (IOException) { // pwsh ended before reading its script; its exit code tells
                }
                _run = Task.Factory.StartNew (() => Finish (process, stdout, stderr, addOutput), TaskCreationOptions.LongRunning);
                return _run;
            }
        }

        private void Finish(Process process, Pipe stdout, Pipe stderr, Action<PSObject> addOutput) {
            PSInvocationState end;
            try {
                process.WaitForExit ();
                // A child process that pwsh left behind may hold the pipes open: do not wait for it.
                stdout.Done.Wait (2000);
                stderr.Done.Wait (2000);
                end = process.ExitCode == 0 ? PSInvocationState.Completed : PSInvocationState.Failed;

                var rawErrors = new StringBuilder ();
                foreach (var item in Clixml.Read (stderr.Text, s => rawErrors.Append (s))) {
                    if (item.Stream == "Error") {
                        Streams.Error.Add (Clixml.Error (item));
                    }
                    else if (item.Stream.Equals ("verbose", StringComparison.OrdinalIgnoreCase)) {
                        Streams.Verbose.Add (new VerboseRecord (Clixml.Value (item, item.Element)?.ToString () ?? ""));
                    }
                }
                // Text that is no CLIXML on stderr: pwsh itself failed (or a child wrote there directly).
                string raw = rawErrors.ToString ().Replace ("#< CLIXML", "").Trim ();
                if (raw.Length > 0 && !_stopRequested) {
                    Streams.Error.Add (new ErrorRecord (new Exception (raw), null, null));
                }
                foreach (var item in Clixml.Read (stdout.Text, _ => { })) {
                    if (item.Stream == "Output") {
                        addOutput (new PSObject (Clixml.Value (item, item.Element)));
                    }
                }
            }
            catch (Exception ex) {
                end = PSInvocationState.Failed;
                Streams.Error.Add (new ErrorRecord (ex, null, null));
            }
            lock (_lock) {
                InvocationStateInfo = new PSInvocationStateInfo (_stopRequested ? PSInvocationState.Stopped : end);
                _process = null;
                process.Dispose ();
            }
        }

        /// <summary>Reads a pipe to its end on a thread of its own.</summary>
        private sealed class Pipe {
            private readonly StringBuilder _text = new StringBuilder ();
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim ();

            public Pipe(StreamReader reader) {
                new Thread (() => {
                    var buffer = new char[4096];
                    int n;
                    try {
                        while ((n = reader.Read (buffer, 0, buffer.Length)) > 0) {
                            lock (_text) {
                                _text.Append (buffer, 0, n);
                            }
                        }
                    }
                    catch (Exception) { // the process object went away
                    }
                    Done.Set ();
                }) { IsBackground = true }.Start ();
            }

            public string Text {
                get { lock (_text) { return _text.ToString (); } }
            }
        }

        private static string DotSource(string script) =>
            ". ([scriptblock]::Create([Text.Encoding]::UTF8.GetString([Convert]::FromBase64String('" +
            Convert.ToBase64String (Encoding.UTF8.GetBytes (script)) + "'))))";

        /// <summary>Kills pwsh and, where /proc tells them (Linux), the processes it started.</summary>
        private static void KillTree(Process process) {
            var children = new Dictionary<int, List<int>> ();
            try {
                foreach (var dir in Directory.GetDirectories ("/proc")) {
                    if (int.TryParse (Path.GetFileName (dir), out int pid)) {
                        try {
                            string stat = File.ReadAllText (dir + "/stat"); // "pid (name) state ppid ..."
                            int parent = int.Parse (stat.Substring (stat.LastIndexOf (')') + 2).Split (' ')[1]);
                            if (!children.TryGetValue (parent, out var list)) {
                                children[parent] = list = new List<int> ();
                            }
                            list.Add (pid);
                        }
                        catch (Exception) { // it has just ended
                        }
                    }
                }
            }
            catch (Exception) { // no /proc
            }
            var descendants = new List<int> ();
            var queue = new Queue<int> (new[] { process.Id });
            while (queue.Count > 0) {
                if (children.TryGetValue (queue.Dequeue (), out var list)) {
                    descendants.AddRange (list);
                    list.ForEach (queue.Enqueue);
                }
            }
            process.Kill ();
            foreach (int pid in descendants) {
                try {
                    Process.GetProcessById (pid).Kill ();
                }
                catch (Exception) { // it has ended already
                }
            }
        }

        private static string FindPwsh() {
            string fromEnvironment = Environment.GetEnvironmentVariable ("PWSH");
            if (!string.IsNullOrEmpty (fromEnvironment)) {
                return fromEnvironment;
            }
            foreach (var dir in (Environment.GetEnvironmentVariable ("PATH") ?? "").Split (Path.PathSeparator)) {
                foreach (var name in new[] { "pwsh", "pwsh.exe" }) {
                    if (dir.Length > 0 && File.Exists (Path.Combine (dir, name))) {
                        return Path.Combine (dir, name);
                    }
                }
            }
            throw new FileNotFoundException ("PowerShell 7 (pwsh) was not found: set PWSH to its full path or put pwsh on PATH.");
        }
    }
}

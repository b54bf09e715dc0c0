/*
 * Starts the built service under mono-service, reads its pid from the lock file, and gives tests
 * ways to wait on its log, open pipe clients, copy its database back and end it with SIGTERM or
 * SIGKILL. The log file is read fresh on every access, so WaitForLog polls until the text appears
 * or the time runs out. Dispose always sends SIGKILL, even after Stop, then removes the lock file
 * and any fresh folder.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using EmergencyShutdown.Shared;
using NamedPipeWrapper;
using Xunit;

namespace EmergencyShutdown.Tests
{
    /// <summary>
    /// The built service, run with Mono's service host as the README says. By default it runs in the test's
    /// own folder, where the service's build output lies, and shares the database with the test as it shares it
    /// with the console; a fresh one runs from a copy in a temporary folder.
    /// </summary>
    public sealed class ServiceProcess : IDisposable
    {
        /// <summary>
        /// The trailing slash is trimmed so that the Substring below cuts off the folder plus
        /// exactly one separator.
        /// </summary>
        private static readonly string TestFolder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/');
        private readonly bool _fresh;
        private readonly int _pid;

        public string Folder { get; }

        public ServiceProcess(bool fresh = false)
        {
            _fresh = fresh;
            Folder = fresh ? Path.Combine(Path.GetTempPath(), "svc-" + Guid.NewGuid().ToString("N")) : TestFolder;
            if (fresh)
            {
                // The database and old logs are left out, so a fresh service starts with neither.
                foreach (var file in Directory.GetFiles(TestFolder, "*", SearchOption.AllDirectories).Where(f => !f.Contains("hypnOS.db") && !f.Contains("/Logs/")))
                {
                    var target = Path.Combine(Folder, file.Substring(TestFolder.Length + 1));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target);
                }
            }
            // Removes the previous run's log so that WaitForLog cannot match a line from an
            // earlier run.
            File.Delete(Path.Combine(Folder, "Logs", "service.log"));

            // The -l option names the lock file in which mono-service keeps the pid that is read
            // below.
            var start = new ProcessStartInfo("mono-service", $"--debug -l:{Folder}/service.lock EmergencyShutdown.WindowsService.exe")
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process.Start(start);
            // The pid is read from the lock file only after the service has logged this line.
            WaitForLog("Mailing task started");
            _pid = int.Parse(File.ReadAllText(Path.Combine(Folder, "service.lock")).Trim());
        }

        public string Log
        {
            get
            {
                var file = Path.Combine(Folder, "Logs", "service.log");
                if (!File.Exists(file))
                {
                    return string.Empty;
                }
                // FileShare.ReadWrite lets the file be read while the service holds it open for
                // writing.
                using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// Polls every 200 ms up to seconds × 5 times (300 polls for 60 seconds), then asserts the
        /// condition once more so that a timeout fails the test.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int seconds = 60)
        {
            for (var i = 0; i < seconds * 5 && !condition(); i++)
            {
                Thread.Sleep(200);
            }
            Assert.True(condition());
        }

        public void WaitForLog(string text, int seconds = 60)
        {
            WaitFor(() => Log.Contains(text), seconds);
        }

        /// <summary>
        /// Copies the database of a fresh service over the test's own, so that the test reads it with the models.
        /// </summary>
        public void PullDatabase()
        {
            File.Copy(Path.Combine(Folder, "hypnOS.db"), Path.Combine(TestFolder, "hypnOS.db"), true);
        }

        public NamedPipeClient<IpcBase.Message> Connect(ConcurrentQueue<IpcBase.Message> received)
        {
            var client = new NamedPipeClient<IpcBase.Message>("hypnOS-pipe");
            client.ServerMessage += (connection, message) => received.Enqueue(message);
            client.Start();
            // Fails the test if the pipe does not connect within 10 seconds; messages pushed after
            // that are enqueued into received.
            Assert.True(client.WaitForConnection(10000));
            return client;
        }

        private void Signal(string signal)
        {
            // Sends the signal with kill and waits for kill itself to exit, not for the service.
            Process.Start(new ProcessStartInfo("kill", $"-{signal} {_pid}") { UseShellExecute = false, RedirectStandardError = true }).WaitForExit();
        }

        public void Stop()
        {
            Signal("TERM");
            // Returns only after the service logs its stop.
            WaitForLog("Service stop");
        }

        public void Dispose()
        {
            // Kills the service even after Stop; the pause gives the process time to exit before
            // the lock file and folder are removed.
            Signal("KILL");
            Thread.Sleep(500);
            File.Delete(Path.Combine(Folder, "service.lock"));
            if (_fresh)
            {
                Directory.Delete(Folder, true);
            }
        }
    }
}

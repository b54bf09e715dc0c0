using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Threading;
using EmergencyShutdown.Shared;
using NamedPipeWrapper;
using Xunit;

namespace EmergencyShutdown.Tests
{
    /// <summary>
    /// The built service, copied to a temporary folder and run with Mono's service host as the README says.
    /// The database the test prepared (its own hypnOS.db) goes with it, unless it is started fresh.
    /// </summary>
    public sealed class ServiceProcess : IDisposable
    {
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "svc-" + Guid.NewGuid().ToString("N"));

        private static string TestDatabaseFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hypnOS.db");

        public ServiceProcess(bool fresh = false)
        {
            var binFolder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
            var repository = binFolder;
            while (!File.Exists(Path.Combine(repository.FullName, "EmergencyShutdown.sln")))
            {
                repository = repository.Parent;
            }
            var built = Path.Combine(repository.FullName, "003_EmergencyShutdownWindowsService", "bin", binFolder.Parent.Name, binFolder.Name);
            foreach (var file in Directory.GetFiles(built, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(Folder, file.Substring(built.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            File.Delete(Path.Combine(Folder, "hypnOS.db"));
            if (!fresh)
            {
                File.Copy(TestDatabaseFile, Path.Combine(Folder, "hypnOS.db"));
            }

            var start = new ProcessStartInfo("mono-service", $"--debug -l:{Folder}/service.lock EmergencyShutdown.WindowsService.exe")
            {
                WorkingDirectory = Folder,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            Process.Start(start);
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
                using (var reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public void WaitForLog(string text, int seconds = 60)
        {
            for (var i = 0; i < seconds * 5 && !Log.Contains(text); i++)
            {
                Thread.Sleep(200);
            }
            Assert.Contains(text, Log);
        }

        /// <summary>
        /// Copies the service's database over the test's own, so that the test reads it with the models.
        /// </summary>
        public void PullDatabase()
        {
            File.Copy(Path.Combine(Folder, "hypnOS.db"), TestDatabaseFile, true);
        }

        public NamedPipeClient<IpcBase.Message> Connect(ConcurrentQueue<IpcBase.Message> received)
        {
            var client = new NamedPipeClient<IpcBase.Message>("hypnOS-pipe");
            client.ServerMessage += (connection, message) => received.Enqueue(message);
            client.Start();
            Assert.True(client.WaitForConnection(10000));
            return client;
        }

        private readonly int _pid;

        private void Signal(string signal)
        {
            Process.Start("kill", $"-{signal} {_pid}").WaitForExit();
        }

        public void Stop()
        {
            Signal("TERM");
            WaitForLog("Service stop");
        }

        public void Dispose()
        {
            Signal("KILL");
            Thread.Sleep(500);
            Directory.Delete(Folder, true);
        }
    }
}

/*
 * Prepares each service test: seeds the UPS manufacturer, writes short task delays and mail
 * settings, and puts the UPS agent on mains at full charge; Dispose restores mains. Pushed waits
 * on the Received queue that ServiceProcess.Connect fills.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.Database;
using EmergencyShutdown.Shared.MVVM.Models;

namespace EmergencyShutdown.Tests
{
    /// <summary>
    /// A database prepared as the console leaves it (the service's seed, short task delays), the UPS stand-in
    /// (stubs/ups, started by the test command) on mains, and what a pipe client received.
    /// </summary>
    public abstract class ServiceTestBase : TestDatabase, IDisposable
    {
        protected readonly ConcurrentQueue<IpcBase.Message> Received = new ConcurrentQueue<IpcBase.Message>();

        protected ServiceTestBase()
        {
            using (var db = new HypnOsContext())
            {
                // This is the first manufacturer in the table, which StoredUps references by id 1.
                db.UpsManufacturers.Add(new UpsManufacturer { Name = "Default", OidBatteryCapacity = ".1.3.6.1.2.1.33.1.2.4.0", OidName = ".1.3.6.1.2.1.33.1.1.5.0", OidTimeOnBattery = ".1.3.6.1.2.1.33.1.2.2.0" });
                db.SaveChanges();
            }
            new Settings
            {
                // Short delays keep every polling task and grace period well within the 60-second
                // waits.
                UpsTaskDelayInMilliseconds = 500, EsxHostTaskDelayInMilliseconds = 1000, VirtualCenterTaskDelayInMilliseconds = 1000,
                LicenseTaskDelayInMilliseconds = 1000, MailingTaskDelayInMilliseconds = 500, MonitoringTaskDelayInMilliseconds = 2000,
                HostGracePeriodDelayInMilliseconds = 200, GraceTimeBeforeEsxShutdownInSeconds = 1, SmtpServerAddress = "127.0.0.1", MailSourceAddress = "ups@example.org", MailDestinationAddress = "admin"
            }.AddOrUpdate();
            SetUps(secondsOnBattery: 0, charge: 100);
        }

        protected static void SetUps(int secondsOnBattery, int charge)
        {
            // The values go to a side file that File.Replace swaps in, so the agent never reads a
            // half-written file.
            File.WriteAllText("/tmp/ups-standin/values.new", $"upsIdentName=UPS1\nupsSecondsOnBattery={secondsOnBattery}\nupsEstimatedChargeRemaining={charge}\n");
            File.Replace("/tmp/ups-standin/values.new", "/tmp/ups-standin/values", null);
        }

        protected static void UpsAgent(string script)
        {
            // Walks up from the build folder to the folder holding the solution file, where the
            // agent scripts live.
            var repository = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(repository.FullName, "EmergencyShutdown.sln")))
            {
                repository = repository.Parent;
            }
            Process.Start(new ProcessStartInfo("bash", Path.Combine(repository.FullName, "stubs", "ups", script)) { UseShellExecute = false, RedirectStandardOutput = true }).WaitForExit();
        }

        protected static Ups StoredUps(string community = "public")
        {
            var ups = new Ups { Name = "UPS-" + community, InternetProtocolAddress = "127.0.0.1", SnmpCommunity = community, UpsManufacturer = new UpsManufacturer { UpsManufacturerId = 1 } };
            ups.Add();
            return ups;
        }

        protected T Pushed<T>(IpcBase.Message.CommandType command, Func<T, bool> condition) where T : class
        {
            // Waits for a message with this command and matching content, then returns the last
            // matching object of type T among everything received, whatever its command.
            ServiceProcess.WaitFor(() => Received.Any(m => m.Command == command && m.Content is T t && condition(t)));
            return Received.Select(m => m.Content).OfType<T>().Last(condition);
        }

        public void Dispose()
        {
            // Puts the agent back on mains so the next test does not start with a UPS on battery.
            SetUps(secondsOnBattery: 0, charge: 100);
        }
    }
}

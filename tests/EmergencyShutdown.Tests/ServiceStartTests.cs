/*
 * Starts the service from an empty copy of its folder and checks that it creates the database with
 * every migration and its seed rows, accepts a pipe client, and stops on SIGTERM.
 */
using System.Collections.Concurrent;
using System.Linq;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.Database;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace EmergencyShutdown.Tests
{
    public class ServiceStartTests
    {
        [Fact]
        public void ServiceStartsOnAnEmptyFolderMigratesSeedsListensAndStopsOnSigterm()
        {
            using (var service = new ServiceProcess(fresh: true))
            {
                service.WaitForLog("Monitoring task started");
                // Copies the service's new database over the test's own, which HypnOsContext
                // opens.
                service.PullDatabase();
                using (var db = new HypnOsContext())
                {
                    Assert.Equal(db.Database.GetMigrations(), db.Database.GetAppliedMigrations());
                    Assert.Equal(new[] { "Default", "APC" }, db.UpsManufacturers.Select(m => m.Name).ToArray());
                    Assert.Equal("3600000", db.Settings.Single(s => s.Key == "LicenseTaskDelayInMilliseconds").Value);
                }

                // The client only needs to connect, and is then stopped before the service.
                var client = service.Connect(new ConcurrentQueue<IpcBase.Message>());
                client.Stop();
                service.Stop();
            }
        }
    }
}

/*
 * Checks the shared database layer in-process. The migrations must build every table and column of
 * the EF Core model, an older schema must migrate without losing physical hosts and their UPS
 * assignments, models must round-trip through Add, Update and Remove, and settings and pendulum
 * mode must read back as stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EmergencyShutdown.Shared.Database;
using EmergencyShutdown.Shared.MVVM.Models;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Xunit;

namespace EmergencyShutdown.Tests
{
    public class SharedDatabaseTests : TestDatabase
    {
        [Fact]
        public void EmptyDatabaseMigratesToEveryTableAndColumnOfTheModel()
        {
            using (var db = new HypnOsContext())
            {
                Assert.Empty(db.Database.GetPendingMigrations());
                var connection = db.Database.GetDbConnection();
                connection.Open();
                foreach (var entity in db.Model.GetEntityTypes())
                {
                    var columns = new List<string>();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = $"PRAGMA table_info('{entity.GetTableName()}')";
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                columns.Add(reader.GetString(1));
                            }
                        }
                    }
                    foreach (var property in entity.GetProperties())
                    {
                        Assert.Contains(property.GetColumnName(), columns);
                    }
                }
            }
        }

        [Fact]
        public void PhysicalHostsAndTheirUpsAssignmentsSurviveTheMigrationOfAnOlderDatabase()
        {
            // Starts from no database file so that the older migration below builds the schema
            // from scratch.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hypnOS.db"));
            using (var db = new HypnOsContext())
            {
                // Migrates only up to the named migration, leaving the older schema to insert rows
                // into.
                db.GetService<IMigrator>().Migrate("20190712122227_EnableMaintenanceMode");
                // Interpolated SQL sends the values as parameters. In the empty tables the UPS and
                // the physical host both get id 1, which the assignment row uses.
                db.Database.ExecuteSqlInterpolated($"INSERT INTO Upses (Name) VALUES ({"UPS1"})");
                db.Database.ExecuteSqlInterpolated($"INSERT INTO PhysicalHosts (IsExecutingScript, MinUpsOnline, Name, ScriptPath) VALUES ({false}, {1}, {"srv1"}, {"stop.ps1"})");
                db.Database.ExecuteSqlInterpolated($"INSERT INTO PhysicalHostUpsAssignment (PhysicalHostId, UpsId) VALUES ({1}, {1})");
                // The remaining migrations then run over the filled tables.
                db.Database.Migrate();

                var stored = db.PhysicalHosts.Include(ph => ph.UpsPhysicalHosts).AsNoTracking().Single();
                Assert.Equal("srv1", stored.Name);
                Assert.Equal(1, stored.UpsPhysicalHosts.Single().UpsId);
            }
        }

        [Fact]
        public void HostWithUpsAssignmentsSurvivesAddUpdateAndRemove()
        {
            using (var db = new HypnOsContext())
            {
                // Gives the manufacturer the id 1 that the UPS refers to.
                db.UpsManufacturers.Add(new UpsManufacturer { Name = "Default" });
                db.SaveChanges();
            }
            var ups = new Ups { Name = "UPS1", UpsManufacturer = new UpsManufacturer { UpsManufacturerId = 1 } };
            ups.Add();
            var host = new Host { Name = "esx1", InternetProtocolAddress = "127.0.0.1", MinUpsOnline = 1 };
            host.Add();
            // The assignment is added after Add, once HostId is known, and Update stores it
            // together with the rename.
            host.UpsHosts.Add(new HostUpsAssignment { HostId = host.HostId, UpsId = ups.UpsId });
            host.Name = "esx1-renamed";
            host.Update();

            using (var db = new HypnOsContext())
            {
                var stored = db.Hosts.Include(h => h.UpsHosts).AsNoTracking().Single();
                Assert.Equal("esx1-renamed", stored.Name);
                Assert.Equal(ups.UpsId, stored.UpsHosts.Single().UpsId);
            }

            // Removing the host must also remove its assignment rows.
            host.Remove();
            using (var db = new HypnOsContext())
            {
                Assert.Empty(db.Hosts);
                Assert.Empty(db.HostUpsAssignment);
            }
        }

        [Fact]
        public void SettingsAndPendulumModeAreStoredAndReadBack()
        {
            // Saved through AddOrUpdate and read back into new instances.
            new Settings { SmtpServerAddress = "smtp.example.org", SmtpPort = 587, HandleNotRespondingUpsAsOnBattery = true, CriticalMonitoringFailureCount = 4 }.AddOrUpdate();
            new Pendulum { Mode = Pendulum.PendulumMode.Active }.AddOrUpdate();

            var settings = new Settings();
            settings.GetValuesFromDatabase();
            Assert.Equal("smtp.example.org", settings.SmtpServerAddress);
            Assert.Equal(587, settings.SmtpPort);
            Assert.True(settings.HandleNotRespondingUpsAsOnBattery);
            Assert.Equal(4, settings.CriticalMonitoringFailureCount);
            Assert.Equal(Pendulum.PendulumMode.Active, Pendulum.FromDatabase().Mode);
            // No license is stored in this test, so none is read back.
            Assert.Null(License.FromDatabase());
        }
    }
}

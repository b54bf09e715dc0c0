/*
 * Runs the service against the database and devices prepared by ServiceTestBase and checks its
 * background tasks through pipe pushes, log lines and stored rows. The tasks covered are UPS
 * polling and its state changes, shutdown of hosts that lose their UPSes and their recovery, the
 * host task storing CPU packages and virtual machines, vCenter logins, script execution, and
 * repeated-failure monitoring with mail. Rows are stored before the service starts whenever the
 * service must pick them up at start. Each test ends the service through Dispose, or through
 * SIGTERM where the test checks the stop.
 */
using System;
using System.IO;
using System.Linq;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.Database;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.MVVM.Utils;
using EmergencyShutdown.Shared.vSphere;
using Microsoft.EntityFrameworkCore;
using Xunit;
using static EmergencyShutdown.Shared.IpcBase.Message;

namespace EmergencyShutdown.Tests
{
    public class ServiceJobTests : ServiceTestBase
    {
        [Fact]
        public void UpsMonitoringPushesOnlineOnBatteryAndConnectionFailure()
        {
            // The second UPS uses a community that must end in ConnectionFailure.
            var ups = StoredUps();
            var wrongCommunity = StoredUps("wrong");
            using (var service = new ServiceProcess())
            {
                service.Connect(Received);
                // BatteryCapacityInPercent is compared as a string; the base constructor put the
                // agent on mains at 100 percent.
                Pushed<Ups>(CommandType.Update, u => u.UpsId == ups.UpsId && u.State == Ups.UpsState.Online && u.BatteryCapacityInPercent == "100");

                // With 120 seconds on battery, the UPS is pushed as OnBattery with the new charge,
                // and a mail is posted.
                SetUps(secondsOnBattery: 120, charge: 87);
                Pushed<Ups>(CommandType.Update, u => u.UpsId == ups.UpsId && u.State == Ups.UpsState.OnBattery && u.BatteryCapacityInPercent == "87");
                service.WaitForLog("New mail posted: UpsOnBattery");

                // Stopping the agent makes the reachable UPS fail too. The finally block restarts
                // the agent even if the wait fails, so later tests find it running.
                UpsAgent("stop.sh");
                try
                {
                    Pushed<Ups>(CommandType.Update, u => u.UpsId == ups.UpsId && u.State == Ups.UpsState.ConnectionFailure);
                }
                finally
                {
                    UpsAgent("start.sh");
                }
                Pushed<Ups>(CommandType.Update, u => u.UpsId == wrongCommunity.UpsId && u.State == Ups.UpsState.ConnectionFailure);
            }
        }

        [Fact]
        public void TooFewUpsOnlineStartsShutdownTasksThatStopAtTheLicenceCheckAndPowerBackRecoversThem()
        {
            var ups = StoredUps();
            var host = VSphereTests.StoredHost();
            // There is one UPS and MinUpsOnline is 1, so once that UPS is on battery, zero online
            // is below one and both hosts become critical.
            host.MinUpsOnline = 1;
            host.UpsHosts.Add(new HostUpsAssignment { HostId = host.HostId, UpsId = ups.UpsId });
            host.Update();
            var physicalHost = new PhysicalHost { Name = "nas", MinUpsOnline = 1 };
            physicalHost.Add();
            physicalHost.UpsPhysicalHosts.Add(new PhysicalHostUpsAssignment { PhysicalHostId = physicalHost.PhysicalHostId, UpsId = ups.UpsId });
            physicalHost.Update();

            using (var service = new ServiceProcess())
            {
                service.Connect(Received);
                Pushed<Ups>(CommandType.Update, u => u.State == Ups.UpsState.Online);

                SetUps(secondsOnBattery: 60, charge: 90);
                service.WaitForLog("Shutdown task for host 'esx' started");
                service.WaitForLog("Shutdown task for physical host 'nas' started");
                // Both hosts must be pushed with IsShutdownCompleted set, and the log must not
                // mention a grace period.
                Pushed<Host>(CommandType.Update, h => h.IsShutdownCompleted);
                Pushed<PhysicalHost>(CommandType.Update, h => h.IsShutdownCompleted);
                Assert.DoesNotContain("grace period", service.Log);

                // Back on mains, the service takes both hosts off the critical list, posts a
                // HostRecovered mail and clears IsShutdownCompleted in the database as well.
                SetUps(secondsOnBattery: 0, charge: 90);
                Pushed<Host>(CommandType.RemoveCriticalHostFromList, h => !h.IsShutdownCompleted);
                Pushed<PhysicalHost>(CommandType.RemoveCriticalHostFromList, h => !h.IsShutdownCompleted);
                service.WaitForLog("New mail posted: HostRecovered");
                using (var db = new HypnOsContext())
                {
                    Assert.False(db.Hosts.Single().IsShutdownCompleted);
                    Assert.False(db.PhysicalHosts.Single().IsShutdownCompleted);
                }
            }
        }

        [Fact]
        public void HostTaskStoresCpuPackagesAndVirtualMachinesAndStopsOnSigterm()
        {
            // A direct session, with no service running, lists the host's virtual machines so that
            // one of them can be pre-stored under its instance UUID.
            var probe = new HostSession(VSphereTests.StoredHost(), false);
            Assert.True(probe.EnsureLogin(userSession => probe.CreateFilters()));
            var renamed = probe.VirtualMachines.First();
            probe.Logout();
            using (var db = new HypnOsContext())
            {
                // Clears the hosts table so that, after the StoredHost call below, Single finds
                // exactly one host.
                db.Hosts.RemoveRange(db.Hosts);
                // The pre-stored row has a stale name and tier Last; the service must rename it in
                // place and keep its tier.
                db.VirtualMachines.Add(new VirtualMachine { Uuid = new Guid(renamed.Attributes["summary.config.instanceUuid"].ToString()), Name = "old name", ShutdownTier = ShutdownTier.Last });
                db.SaveChanges();
            }
            var host = VSphereTests.StoredHost();

            using (var service = new ServiceProcess())
            {
                service.Connect(Received);
                Pushed<Host>(CommandType.Update, h => h.HostId == host.HostId && h.State == Host.HostState.Connected);
                // A total of two virtual machines means the matching row was updated, not
                // duplicated; the host must also report two CPU packages.
                ServiceProcess.WaitFor(() =>
                {
                    using (var db = new HypnOsContext())
                    {
                        return db.VirtualMachines.Count() == 2 && db.Hosts.Single().NumCpuPackages == 2;
                    }
                });
                using (var db = new HypnOsContext())
                {
                    var vms = db.VirtualMachines.AsNoTracking().ToList();
                    Assert.Equal(ShutdownTier.Last, vms.Single(vm => vm.Name == renamed.Attributes["name"].ToString()).ShutdownTier);
                    // The other machine is new and gets tier Middle.
                    Assert.Equal(ShutdownTier.Middle, vms.Single(vm => vm.Name != renamed.Attributes["name"].ToString()).ShutdownTier);
                }

                // Stop sends SIGTERM; the host task must then log its end.
                service.Stop();
                service.WaitForLog($"Host task for '{VSphereTests.EsxAddress}' ended");
            }
        }

        [Fact]
        public void VirtualCenterTaskPushesItsStateAndAFailedLoginPostsAMail()
        {
            var vc = new VirtualCenter { Name = "vc", InternetProtocolAddress = VSphereTests.VcAddress, Username = VSphereTests.User, DecryptedPassword = VSphereTests.Password };
            vc.Add();
            // A wrong password at a second address must reach ConnectionFailure and trigger a
            // VcConnectionFailure mail.
            var refused = new VirtualCenter { Name = "vc2", InternetProtocolAddress = "127.0.0.3", Username = VSphereTests.User, DecryptedPassword = "wrong" };
            refused.Add();

            using (var service = new ServiceProcess())
            {
                service.Connect(Received);
                Pushed<VirtualCenter>(CommandType.Update, v => v.VirtualCenterId == vc.VirtualCenterId && v.State == VirtualCenter.VirtualCenterState.Connected);
                Pushed<VirtualCenter>(CommandType.Update, v => v.VirtualCenterId == refused.VirtualCenterId && v.State == VirtualCenter.VirtualCenterState.ConnectionFailure);
                service.WaitForLog("New mail posted: VcConnectionFailure");

                service.Stop();
                service.WaitForLog($"VirtualCenter task for '{VSphereTests.VcAddress}' ended");
            }
        }

        [Fact]
        public void ExecuteRunsTheScriptOnceAtATimeAndStoresItsOutcome()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ps1");
            // The three-second sleep keeps the first run going while the second Execute arrives.
            File.WriteAllText(path, "Start-Sleep 3\n'stopped the NAS'\n");
            var failing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ps1");
            File.WriteAllText(failing, "throw 'NAS unreachable'\n");
            var physicalHost = new PhysicalHost { Name = "nas" };
            physicalHost.Add();
            // This script is stored as Executing, yet is read back as None once the service has
            // started, so a stale running state does not survive a start.
            new Script { ScriptPath = path, PhysicalHost = physicalHost, ExecutionWaitPeriodInSeconds = 60, LastRunState = Script.ScriptRunState.Executing }.Add();
            new Script { ScriptPath = failing, PhysicalHost = physicalHost, ExecutionWaitPeriodInSeconds = 60 }.Add();

            using (var service = new ServiceProcess())
            {
                var client = service.Connect(Received);
                // Reads through a fresh context without tracking on every call, so it sees what
                // the service last wrote.
                Script Stored(string scriptPath)
                {
                    using (var db = new HypnOsContext())
                    {
                        return db.Scripts.AsNoTracking().Include(s => s.PhysicalHost).Single(s => s.ScriptPath == scriptPath);
                    }
                }
                Assert.Equal(Script.ScriptRunState.None, Stored(path).LastRunState);

                var script = Stored(path);
                client.PushMessage(new IpcBase.Message { Command = CommandType.Execute, ContentType = typeof(Script), Content = script });
                Pushed<Script>(CommandType.Update, s => s.ScriptPath == path && s.LastRunState == Script.ScriptRunState.Executing);
                // The same script sent again while the first run sleeps is refused with an
                // "already running" log line.
                client.PushMessage(new IpcBase.Message { Command = CommandType.Execute, ContentType = typeof(Script), Content = script });
                service.WaitForLog("cancelled: already running");
                // The first run ends in Success, its output reaches the service log, and both
                // LastRunState and LastRun are stored.
                Pushed<Script>(CommandType.Update, s => s.ScriptPath == path && s.LastRunState == Script.ScriptRunState.Success);
                Assert.Contains("stopped the NAS", service.Log);
                Assert.Equal(Script.ScriptRunState.Success, Stored(path).LastRunState);
                Assert.NotNull(Stored(path).LastRun);

                // A script that throws ends in Failure, both pushed and stored.
                client.PushMessage(new IpcBase.Message { Command = CommandType.Execute, ContentType = typeof(Script), Content = Stored(failing) });
                Pushed<Script>(CommandType.Update, s => s.ScriptPath == failing && s.LastRunState == Script.ScriptRunState.Failure);
                Assert.Equal(Script.ScriptRunState.Failure, Stored(failing).LastRunState);
            }
        }

        [Fact]
        public void MonitoringCountsFailedConnectionsAndTestScriptsAndPostsAMailAfterRepeatedFailures()
        {
            // An unreachable host is added next to the reachable one stored below; only the
            // unreachable one may fail to connect.
            var down = new Host { Name = "down", InternetProtocolAddress = "127.0.0.3", Username = VSphereTests.User, DecryptedPassword = VSphereTests.Password };
            down.Add();
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ps1");
            File.WriteAllText(path, "'shutdown'\n");
            var test = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ps1");
            File.WriteAllText(test, "1\n");
            var physicalHost = new PhysicalHost { Name = "nas" };
            physicalHost.Add();
            // The test script prints only 1, and its runs must be logged as failed.
            new Script { ScriptPath = path, TestScriptPath = test, PhysicalHost = physicalHost }.Add();
            VSphereTests.StoredHost();

            using (var service = new ServiceProcess())
            {
                // With these rows in place at start, the service must log each repeated failure,
                // post a mail for each kind, and log a run cancelled for a missing license.
                service.WaitForLog("Repeated failure: Connection to Host at https://127.0.0.3/sdk failed");
                service.WaitForLog($"Repeated failure: Test script ({test}) execution failed");
                service.WaitForLog("New mail posted: HostConnectionTrialFailure");
                service.WaitForLog("New mail posted: ScriptTestFailure");
                service.WaitForLog("cancelled due to missing license");
                Assert.DoesNotContain($"Connection to Host at https://{VSphereTests.EsxAddress}/sdk failed", service.Log);
            }
        }
    }
}

/*
 * Tests the vSphere session layer from end to end. Hosts and a vCenter are saved to the per-test
 * database that TestDatabase recreates. Their sessions are registered in SessionStore and logged
 * in with a callback that creates property filters. The tests then read the inventory that the
 * session keeps, issue VIM calls through session.VimService, and watch power-state changes reach
 * the cached attributes. Tests end with SessionStore.RemoveSession, after which the owner's state
 * reads ConnectionFailure.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using EmergencyShutdown.Shared.Database;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.MVVM.Utils;
using EmergencyShutdown.Shared.vSphere;
using Vim25Api;
using Xunit;

namespace EmergencyShutdown.Tests
{
    /// <summary>
    /// Runs against the vSphere stand-in (stubs/vcsim) that the test command starts.
    /// </summary>
    public class VSphereTests : TestDatabase
    {
        /// <summary>
        /// Host sessions connect to EsxAddress and the vCenter session to VcAddress, using the same
        /// credentials.
        /// </summary>
        public const string EsxAddress = "127.0.0.1", VcAddress = "127.0.0.2", User = "root", Password = "vmware1!";

        public static Host StoredHost(string password = Password)
        {
            var host = new Host { Name = "esx", InternetProtocolAddress = EsxAddress, Username = User, DecryptedPassword = password };
            host.Add();
            return host;
        }

        private static HostSession LoggedInMasterSession(Host host)
        {
            // GetOrAddSession returns the session the store holds, cast back here; login must
            // succeed, and its callback creates the filters that fill the inventory.
            var session = (HostSession)SessionStore.GetOrAddSession(new HostSession(host, true));
            Assert.True(session.EnsureLogin(userSession => session.CreateFilters()));
            return session;
        }

        [Fact]
        public void MasterHostSessionLogsInAndKeepsTheInventoryWithStoredTierAndScript()
        {
            // A throwaway session kept outside SessionStore is used only to learn one VM's
            // instance UUID, then logged out before the database rows are written.
            var probe = new HostSession(StoredHost(), false);
            Assert.True(probe.EnsureLogin(userSession => probe.CreateFilters()));
            var uuid = new Guid(probe.VirtualMachines.First().Attributes["summary.config.instanceUuid"].ToString());
            probe.Logout();
            using (var db = new HypnOsContext())
            {
                db.VirtualMachines.Add(new VirtualMachine { Uuid = uuid, Name = "vm", ShutdownTier = ShutdownTier.First });
                db.SaveChanges();
            }
            new Script { ScriptPath = "/tmp/vm.ps1", VirtualMachineUuid = uuid }.Add();

            var host = StoredHost();
            var session = LoggedInMasterSession(host);

            Assert.Equal(Host.HostState.Connected, host.State);
            // The host inventory is expected to report exactly two CPU packages.
            Assert.Equal(2, session.CpuPkgs.Length);
            var stored = session.VirtualMachines.Single(vm => vm.Attributes["summary.config.instanceUuid"].ToString() == uuid.ToString());
            Assert.Equal(ShutdownTier.First, stored.Attributes["ShutdownTier"]);
            Assert.Equal("/tmp/vm.ps1", stored.Script.ScriptPath);
            // VMs with no database row default to ShutdownTier.Unknown.
            Assert.All(session.VirtualMachines.Where(vm => vm != stored), vm => Assert.Equal(ShutdownTier.Unknown, vm.Attributes["ShutdownTier"]));
            Assert.DoesNotContain(session.VirtualMachines, vm => vm.IsHypnOS);
            // Only Uuid and the new tier are given; the attribute on the already cached VM object
            // changes in place.
            SessionStore.UpdateShutdownTierForAllActiveSessions(new VirtualMachine { Uuid = uuid, ShutdownTier = ShutdownTier.Last });
            Assert.Equal(ShutdownTier.Last, stored.Attributes["ShutdownTier"]);
            using (var db = new HypnOsContext())
            {
                // Once every script row is deleted, pushing the update for the UUID clears the
                // cached Script to null.
                db.Scripts.RemoveRange(db.Scripts);
                db.SaveChanges();
            }
            SessionStore.UpdateScriptForAllActiveSessions(new VirtualMachine { Uuid = uuid });
            Assert.Null(stored.Script);
            SessionStore.RemoveSession(host);
            Assert.Equal(Host.HostState.ConnectionFailure, host.State);

            var refused = StoredHost("wrong");
            // The failed session is never added to the store, has no callback, and still marks the
            // host as ConnectionFailure.
            Assert.False(new HostSession(refused, true).EnsureLogin(null));
            Assert.Equal(Host.HostState.ConnectionFailure, refused.State);
        }

        [Fact]
        public void GuestShutdownAndSuspendArriveAsModifyEvents()
        {
            var host = StoredHost();
            var session = LoggedInMasterSession(host);
            // A thread-safe queue collects every property-change event the session raises while
            // the test waits.
            var changes = new ConcurrentQueue<MoRefPropertiesChangedEventArgs>();
            session.VirtualMachinePropertiesChangedEvent += (s, e) => changes.Enqueue(e);
            // Guest shutdown needs VMware Tools running, so that VM is picked by its tools status;
            // suspend has no such need, so the second VM is just any other one.
            var withTools = session.VirtualMachines.First(vm => vm.Attributes["guest.toolsRunningStatus"].ToString() == "guestToolsRunning");
            var withoutTools = session.VirtualMachines.First(vm => vm != withTools);

            session.VimService.ShutdownGuest(withTools.MoRef);
            session.VimService.SuspendVM_Task(withoutTools.MoRef);

            // The session's cached attributes are polled, so both power states must arrive through
            // its property updates within the limit of 20 passed to WaitFor.
            ServiceProcess.WaitFor(() => VirtualMachinePowerState.poweredOff.Equals(withTools.Attributes["runtime.powerState"])
                          && VirtualMachinePowerState.suspended.Equals(withoutTools.Attributes["runtime.powerState"]), 20);
            // At least one event for the shut-down VM has to carry a runtime.powerState change.
            Assert.Contains(changes, e => e.MoRef.Value == withTools.MoRef.Value && e.PropertyChanges.Any(c => c.name == "runtime.powerState"));
            SessionStore.RemoveSession(host);
        }

        [Fact]
        public void MaintenanceModeTaskEndsInTaskInfoAndHostShutdownIsAccepted()
        {
            var host = StoredHost();
            var session = LoggedInMasterSession(host);
            // "ha-host" is the fixed reference id of a standalone host, so the reference is built
            // directly instead of being looked up.
            var hostMoRef = new ManagedObjectReference { type = "HostSystem", Value = "ha-host" };

            // Timeout 30, no evacuation of powered-off VMs, and a vSAN mode of noAction.
            var task = session.VimService.EnterMaintenanceMode_Task(hostMoRef, 30, false, false, new HostMaintenanceSpec { vsanMode = new VsanHostDecommissionMode { objectAction = "noAction" } });
            var filter = new PropertyFilterSpec
            {
                objectSet = new[] { new ObjectSpec { obj = task } },
                propSet = new[] { new PropertySpec { type = "Task", pathSet = new[] { "info" } } }
            };
            TaskInfo info = null;
            // The task's info property is read again on each poll, until its state is success.
            ServiceProcess.WaitFor(() => (info = (TaskInfo)session.VimService.RetrieveProperties(session.ServiceContent.propertyCollector, new[] { filter })[0].propSet[0].val).state == TaskInfoState.success, 20);

            // Only the returned reference type is checked, not whether the shutdown task
            // completes.
            Assert.Equal("Task", session.VimService.ShutdownHost_Task(hostMoRef, true).type);
            SessionStore.RemoveSession(host);
        }

        [Fact]
        public void VirtualCenterSessionFindsTheHostAndReconfiguresItsCluster()
        {
            // The host session is logged in first so that its HostUuid can be searched for through
            // the vCenter.
            var hostSession = LoggedInMasterSession(StoredHost());
            var vc = new VirtualCenter { Name = "vc", InternetProtocolAddress = VcAddress, Username = User, DecryptedPassword = Password };
            vc.Add();
            var session = (VirtualCenterSession)SessionStore.GetOrAddSession(new VirtualCenterSession(vc, true));
            Assert.True(session.EnsureLogin(userSession => session.CreateFilters()));
            Assert.Equal(VirtualCenter.VirtualCenterState.Connected, vc.State);
            Assert.NotEmpty(session.VirtualMachines);

            // The host is looked up through the search index by its UUID, with no datacenter
            // given.
            var hostMoRef = session.VimService.FindByUuid(session.ServiceContent.searchIndex, null, hostSession.HostUuid, false, false, false);
            var cluster = session.VimService.RetrieveProperties(session.ServiceContent.propertyCollector, new[]
            {
                new PropertyFilterSpec
                {
                    // With skip set on the host and a traversal to its parent, only the parent
                    // object comes back; with no pathSet, no properties are read, and [0].obj is
                    // the cluster reference.
                    propSet = new[] { new PropertySpec { type = "ClusterComputeResource" } },
                    objectSet = new[] { new ObjectSpec { obj = hostMoRef, skip = true, selectSet = new SelectionSpec[] { new TraversalSpec { type = "HostSystem", path = "parent" } } } }
                }
            })[0].obj;
            // A second read fetches the cluster's configurationEx so that its current DRS settings
            // can be edited.
            var config = (ClusterConfigInfoEx)session.VimService.RetrieveProperties(session.ServiceContent.propertyCollector, new[]
            {
                new PropertyFilterSpec
                {
                    objectSet = new[] { new ObjectSpec { obj = cluster } },
                    propSet = new[] { new PropertySpec { type = cluster.type, pathSet = new[] { "configurationEx" } } }
                }
            })[0].propSet[0].val;
            config.drsConfig.defaultVmBehavior = DrsBehavior.manual;

            Assert.Equal("ClusterComputeResource", cluster.type);
            Assert.Equal("Task", session.VimService.ReconfigureComputeResource_Task(cluster, new ClusterConfigSpecEx { drsConfig = config.drsConfig }, true).type);

            SessionStore.RemoveSession(vc);
            Assert.Equal(VirtualCenter.VirtualCenterState.ConnectionFailure, vc.State);
            // A session with a wrong password, built outside the store, has to report a failed
            // login.
            Assert.False(new VirtualCenterSession(new VirtualCenter { InternetProtocolAddress = VcAddress, Username = User, DecryptedPassword = "wrong" }, false).EnsureLogin(null));
        }
    }
}

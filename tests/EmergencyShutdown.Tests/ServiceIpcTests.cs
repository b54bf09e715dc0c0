/*
 * Drives a running service through its named pipe. A client sends Add, Update, Remove and other
 * commands for UPSes, a host, a vCenter, a physical host and a few empty models, and the test
 * checks what comes back: pushes on the Received queue, log lines, and the held objects a second
 * client gets on connecting. Each object is written to the database before its message is sent, so
 * the service and the test read the same rows. The closing check that the log never says "No
 * handler" covers every command sent here.
 */
using System.Collections.Concurrent;
using System.Linq;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.MVVM.Utils;
using Xunit;
using static EmergencyShutdown.Shared.IpcBase.Message;

namespace EmergencyShutdown.Tests
{
    public class ServiceIpcTests : ServiceTestBase
    {
        [Fact]
        public void EveryHandlerDoesWhatItNamesAndANewClientGetsEveryHeldObject()
        {
            using (var service = new ServiceProcess())
            {
                var client = service.Connect(Received);
                // Sets ContentType from the runtime type of content, so this one helper serves
                // every model.
                void Send(CommandType command, object content) => client.PushMessage(new IpcBase.Message { Command = command, ContentType = content.GetType(), Content = content });

                var ups = StoredUps();
                var host = VSphereTests.StoredHost();
                var vc = new VirtualCenter { Name = "vc", InternetProtocolAddress = VSphereTests.VcAddress, Username = VSphereTests.User, DecryptedPassword = VSphereTests.Password };
                vc.Add();
                var physicalHost = new PhysicalHost { Name = "nas" };
                physicalHost.Add();
                // The assignment uses PhysicalHostId, which is read only after Add has stored the
                // host; Update then writes the assignment.
                physicalHost.UpsPhysicalHosts.Add(new PhysicalHostUpsAssignment { PhysicalHostId = physicalHost.PhysicalHostId, UpsId = ups.UpsId });
                physicalHost.Update();
                Send(CommandType.Add, ups);
                Send(CommandType.Add, host);
                Send(CommandType.Add, vc);
                Send(CommandType.Add, physicalHost);
                // The service started before any of these rows existed, so these pushes show that
                // each Add started a task that reached its device.
                Pushed<Ups>(CommandType.Update, u => u.State == Ups.UpsState.Online);
                Pushed<Host>(CommandType.Update, h => h.State == Host.HostState.Connected);
                Pushed<VirtualCenter>(CommandType.Update, v => v.State == VirtualCenter.VirtualCenterState.Connected);

                // Each rename is stored first and then announced with Update; the shutdown log
                // lines and the second client below must see the new names.
                ups.Name = "UPS renamed";
                ups.Update();
                host.Name = "esx renamed";
                host.Update();
                vc.Name = "vc renamed";
                vc.Update();
                Send(CommandType.Update, ups);
                Send(CommandType.Update, host);
                Send(CommandType.Update, vc);
                // These messages carry empty models and only need a handler to run.
                Send(CommandType.Update, new Settings());
                Send(CommandType.Add, new License());
                Send(CommandType.Remove, new License());
                Send(CommandType.Order, new VirtualMachine { ShutdownTier = ShutdownTier.Last });
                Send(CommandType.VmScript, new VirtualMachine());

                Send(CommandType.Shutdown, host);
                Send(CommandType.Shutdown, physicalHost);
                service.WaitForLog("Shutdown task for host 'esx renamed' started");
                service.WaitForLog("Shutdown task for physical host 'nas' started");

                // A second client receives the objects the service holds right after connecting;
                // three messages are awaited: one UPS, one host and one vCenter.
                var later = new ConcurrentQueue<IpcBase.Message>();
                service.Connect(later);
                ServiceProcess.WaitFor(() => later.Count >= 3);
                Assert.Equal("UPS renamed", later.Select(m => m.Content).OfType<Ups>().Single().Name);
                // The UPS held by the service must carry the physical host assignment made above.
                Assert.Equal(physicalHost.PhysicalHostId, later.Select(m => m.Content).OfType<Ups>().Single().UpsPhysicalHosts.Single().PhysicalHostId);
                Assert.Equal("esx renamed", later.Select(m => m.Content).OfType<Host>().Single().Name);
                Assert.Equal("vc renamed", later.Select(m => m.Content).OfType<VirtualCenter>().Single().Name);

                // Removing each object ends its task, and the log records this per address.
                Send(CommandType.Remove, ups);
                Send(CommandType.Remove, host);
                Send(CommandType.Remove, vc);
                Send(CommandType.Remove, physicalHost);
                service.WaitForLog("UPS task for '127.0.0.1' ended");
                service.WaitForLog($"Host task for '{VSphereTests.EsxAddress}' ended");
                service.WaitForLog($"VirtualCenter task for '{VSphereTests.VcAddress}' ended");
                Assert.DoesNotContain("No handler", service.Log);
            }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.vSphere;
using NamedPipeWrapper;
using ViewModelLocator;

namespace EmergencyShutdown.UI
{
    /// <summary>
    /// The console's end of the service's pipe. It connects in the background and again after the
    /// service restarts; what the service pushes is carried into the objects the pages show.
    /// </summary>
    internal class IpcClient : IpcBase
    {
        private readonly NamedPipeClient<Message> _namedPipeClient;

        public IpcClient()
        {
            _namedPipeClient = new NamedPipeClient<Message>("hypnOS-pipe");

            _namedPipeClient.ServerMessage += (connection, message) => HandleMessage(message);

            _namedPipeClient.Error += exception => { LogHandler.Log.Error("Client named-pipe-wrapper", exception); };

            _namedPipeClient.Start();
        }

        /// <summary>
        /// Messages pushed while the service is not connected are dropped.
        /// </summary>
        public void PushMessage(Message.CommandType commandType, object obj)
        {
            _namedPipeClient.PushMessage(new Message
            {
                Command = commandType,
                ContentType = obj.GetType(),
                Content = obj,
            });
        }

        public override Dictionary<Message, Action<Message>> Handlers { get; } =
            new Dictionary<Message, Action<Message>>
            {
                {new Message {Command = Message.CommandType.Update, ContentType = typeof(Ups)}, m => OnUiThread(() => Ups_Update(m.Content as Ups))},
                {new Message {Command = Message.CommandType.Update, ContentType = typeof(Host)}, m => OnUiThread(() => Host_Update(m.Content as Host))},
                {new Message {Command = Message.CommandType.Update, ContentType = typeof(PhysicalHost)}, m => OnUiThread(() => PhysicalHost_Update(m.Content as PhysicalHost))},
                {new Message {Command = Message.CommandType.Update, ContentType = typeof(VirtualCenter)}, m => OnUiThread(() => VirtualCenter_Update(m.Content as VirtualCenter))},
                {new Message {Command = Message.CommandType.Update, ContentType = typeof(Script)}, m => OnUiThread(() => Script_Update(m.Content as Script))},
                {new Message {Command = Message.CommandType.Update, ContentType = typeof(VirtualMachine)}, m => OnUiThread(() => SessionStore.UpdateShutdownTierForAllActiveSessions(m.Content as VirtualMachine))},
                // A recovered host arrives with its shutdown state reset.
                {new Message {Command = Message.CommandType.RemoveCriticalHostFromList, ContentType = typeof(Host)}, m => OnUiThread(() => Host_Update(m.Content as Host))},
                {new Message {Command = Message.CommandType.RemoveCriticalHostFromList, ContentType = typeof(PhysicalHost)}, m => OnUiThread(() => PhysicalHost_Update(m.Content as PhysicalHost))},
            };

        /// <summary>
        /// Messages arrive on the pipe's reader thread; the page objects belong to the UI thread.
        /// </summary>
        private static void OnUiThread(Action action)
        {
            Application.Current?.Dispatcher.BeginInvoke(action);
        }

        private static void Ups_Update(Ups ups)
        {
            var upses = ViewModelLocatorResource.MainViewModel.UpsViewModel.Upses;
            PropertyCopier<Ups, CopyFlagAttribute>.CopyFlaggedProperties(ups, upses?.FirstOrDefault(u => u.UpsId == ups.UpsId));
        }

        private static void Host_Update(Host host)
        {
            var hosts = ViewModelLocatorResource.MainViewModel.NavigationHostsPageViewModel.Hosts;
            PropertyCopier<Host, CopyFlagAttribute>.CopyFlaggedProperties(host, hosts?.FirstOrDefault(h => h.HostId == host.HostId));
        }

        private static void PhysicalHost_Update(PhysicalHost physicalHost)
        {
            var physicalHosts = ViewModelLocatorResource.MainViewModel.NavigationPhysicalHostsPageViewModel.PhysicalHosts;
            PropertyCopier<PhysicalHost, CopyFlagAttribute>.CopyFlaggedProperties(physicalHost, physicalHosts?.FirstOrDefault(ph => ph.PhysicalHostId == physicalHost.PhysicalHostId));
        }

        private static void VirtualCenter_Update(VirtualCenter virtualCenter)
        {
            var virtualCenters = ViewModelLocatorResource.MainViewModel.NavigationVirtualCentersPageViewModel.VirtualCenters;
            PropertyCopier<VirtualCenter, CopyFlagAttribute>.CopyFlaggedProperties(virtualCenter, virtualCenters?.FirstOrDefault(vc => vc.VirtualCenterId == virtualCenter.VirtualCenterId));
        }

        /// <summary>
        /// Script flags none of its properties, so its two live values are copied by name into the
        /// physical hosts' scripts and the scripts of the virtual machines shown.
        /// </summary>
        private static void Script_Update(Script script)
        {
            var mainViewModel = ViewModelLocatorResource.MainViewModel;
            var physicalHostScripts = (mainViewModel.NavigationPhysicalHostsPageViewModel.PhysicalHosts ?? Enumerable.Empty<PhysicalHost>())
                .Where(ph => ph.Scripts != null).SelectMany(ph => ph.Scripts);
            var virtualMachineScripts = new[] { mainViewModel.HostViewModel.Session, mainViewModel.VirtualCenterViewModel.Session }
                .Where(s => s != null).SelectMany(s => s.VirtualMachines.ToList()).Select(vm => vm.Script);

            foreach (var heldScript in physicalHostScripts.Concat(virtualMachineScripts).Where(s => s?.ScriptId == script.ScriptId).ToList())
            {
                heldScript.LastRun = script.LastRun;
                heldScript.LastRunState = script.LastRunState;
            }
        }
    }
}

/*
 * Runs the service side of a named-pipe channel. The constructor starts a pipe server. When a
 * client connects, it sends every tracked UPS, host, virtual center and physical-host shutdown
 * task as an Update message. Incoming client messages go to HandleMessage, alongside the Handlers
 * table that pairs a command and content type with a static action. Those actions reload license
 * or settings from the database, create, update or remove tasks through HypnOsTaskManager,
 * recompute UPS data after physical-host changes, or update active sessions, and license or
 * settings changes are announced through the static LicenseOrSettingsChanged event. PushMessage is
 * the one outgoing path, and it sends under a lock.
 */
using System;
using System.Collections.Generic;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.vSphere;
using NamedPipeWrapper;

namespace EmergencyShutdown.WindowsService
{
    public class IpcServer : IpcBase
    {
        public delegate void LicenseOrSettingsChangedEventHandler(License license, Settings settings);

        /// <summary>
        /// The constructor starts this server only after attaching every event handler, so no
        /// connection or message arrives before the code that handles it is in place.
        /// </summary>
        private readonly NamedPipeServer<Message> _namedPipeServer;

        /// <summary>
        /// Guards PushMessage so that only one thread at a time builds a message and hands it to
        /// the server, for example when the connect replay and a task change push at once.
        /// </summary>
        private readonly object _lock = new object();


        public IpcServer()
        {
            _namedPipeServer = new NamedPipeServer<Message>("hypnOS-pipe");

            _namedPipeServer.ClientConnected += connection =>
            {
                // send all tasks
                LogHandler.Log.Debug("A client connected to the server");

                // Only the dictionary keys are sent, each as an Update, so a new client learns the
                // current objects the same way it learns later changes. An empty dictionary sends
                // nothing.
                foreach (var entry in HypnOsTaskManager.UpsTaskDictionary)
                    PushMessage(Message.CommandType.Update, entry.Key);
                foreach (var entry in HypnOsTaskManager.HostTaskDictionary)
                    PushMessage(Message.CommandType.Update, entry.Key);
                foreach (var entry in HypnOsTaskManager.VirtualCenterTaskDictionary)
                    PushMessage(Message.CommandType.Update, entry.Key);
                foreach (var entry in HypnOsTaskManager.PhysicalHostShutdownTaskDictionary)
                    PushMessage(Message.CommandType.Update, entry.Key);

                LogHandler.Log.Debug("Sent all objects to the client");
            };

            // handle client messages
            _namedPipeServer.ClientMessage +=
                (connection, message) => HandleMessage(message);

            // Pipe errors are only logged at fatal level, and nothing else here reacts to them.
            _namedPipeServer.Error += exception => { LogHandler.Log.Fatal("Server named-pipe-wrapper", exception); };

            _namedPipeServer.ClientDisconnected += connection =>
            {
                LogHandler.Log.Debug("A client disconnected from the server");
            };

            _namedPipeServer.Start();
        }


        public void PushMessage(Message.CommandType commandType, object obj)
        {
            lock (_lock)
            {
                // ContentType is the runtime type of obj, so a derived object is labelled with its
                // own type rather than the declared one. obj must not be null, because GetType
                // would throw.
                var msg = new Message
                {
                    Command = commandType,
                    ContentType = obj.GetType(),
                    Content = obj,
                };
                _namedPipeServer.PushMessage(msg);
            }

        }


        /// <summary>
        /// The dispatch table: a key's Command and ContentType name a request, and its value runs
        /// that request. Each lambda casts Content with "as", so content of an unexpected type
        /// reaches the action as null.
        /// </summary>
        public override Dictionary<Message, Action<Message>> Handlers { get; } =
            new Dictionary<Message, Action<Message>>
            {
                {new Message {Command = Message.CommandType.Add, ContentType = typeof(License)}, m => License_Add(m.Content as License) },
                {new Message {Command = Message.CommandType.Remove, ContentType = typeof(License)}, License_Remove },
                {new Message {Command = Message.CommandType.Update, ContentType = typeof(Settings)}, m => Settings_Update(m.Content as Settings)},
                {new Message {Command = Message.CommandType.Add, ContentType = typeof(Ups)}, m => Ups_Add(m.Content as Ups)},
                {new Message {Command = Message.CommandType.Update, ContentType = typeof(Ups)}, m => Ups_Update(m.Content as Ups)},
                {new Message {Command = Message.CommandType.Remove, ContentType = typeof(Ups)}, m => Ups_Remove(m.Content as Ups)},
                {new Message {Command = Message.CommandType.Add, ContentType = typeof(Host)}, m => Host_Add(m.Content as Host)},
                {new Message {Command = Message.CommandType.Update, ContentType = typeof(Host)}, m => Host_Update(m.Content as Host)},
                {new Message {Command = Message.CommandType.Remove, ContentType = typeof(Host)}, m => Host_Remove(m.Content as Host)},
                {new Message {Command = Message.CommandType.Add, ContentType = typeof(PhysicalHost)}, m => PhysicalHost_Add(m.Content as PhysicalHost)},
                {new Message {Command = Message.CommandType.Update, ContentType = typeof(PhysicalHost)}, m => PhysicalHost_Update(m.Content as PhysicalHost)},
                {new Message {Command = Message.CommandType.Remove, ContentType = typeof(PhysicalHost)}, m => PhysicalHost_Remove(m.Content as PhysicalHost)},
                {new Message {Command = Message.CommandType.Add, ContentType = typeof(VirtualCenter)}, m => VirtualCenter_Add(m.Content as VirtualCenter)},
                {new Message {Command = Message.CommandType.Update, ContentType = typeof(VirtualCenter)}, m => VirtualCenter_Update(m.Content as VirtualCenter)},
                {new Message {Command = Message.CommandType.Remove, ContentType = typeof(VirtualCenter)}, m => VirtualCenter_Remove(m.Content as VirtualCenter)},
                {new Message {Command = Message.CommandType.Shutdown, ContentType = typeof(PhysicalHost)}, m => PhysicalHost_Shutdown(m.Content as PhysicalHost)},
                {new Message {Command = Message.CommandType.Shutdown, ContentType = typeof(Host)}, m => Host_Shutdown(m.Content as Host)},
                {new Message {Command = Message.CommandType.Execute, ContentType = typeof(Script)}, m => Script_Execute(m.Content as Script)},
                {new Message {Command = Message.CommandType.Order, ContentType = typeof(VirtualMachine)}, m => VirtualMachine_ShutdownOrder(m.Content as VirtualMachine)},
                {new Message {Command = Message.CommandType.VmScript, ContentType = typeof(VirtualMachine)}, m => VirtualMachine_VmScript(m.Content as VirtualMachine)},
            };


        #region lic/settings

        /// <summary>
        /// The event is static, so subscribers hear about changes from any IpcServer instance. It
        /// carries the freshly loaded License together with the current Settings.
        /// </summary>
        public static event LicenseOrSettingsChangedEventHandler LicenseOrSettingsChanged;

        private static void License_Add(License license)
        {
            // The incoming license is not used. The message only signals that the database
            // changed, and the license is reloaded from there.
            Pendulum.License = License.FromDatabase();
            LicenseOrSettingsChanged.Invoke(Pendulum.License, Pendulum.Settings);
        }

        /// <summary>
        /// This handler receives the whole message rather than its content, but it also just
        /// reloads the license from the database.
        /// </summary>
        private static void License_Remove(Message message)
        {
            Pendulum.License = License.FromDatabase();
            LicenseOrSettingsChanged.Invoke(Pendulum.License, Pendulum.Settings);
        }

        private static void Settings_Update(Settings settings)
        {
            // Settings are refreshed in place on the existing object rather than replaced, so
            // every holder of Pendulum.Settings sees the new values.
            Pendulum.Settings.GetValuesFromDatabase();
            LicenseOrSettingsChanged.Invoke(Pendulum.License, Pendulum.Settings);
        }
        #endregion

        #region object changes

        private static void Ups_Add(Ups ups) => HypnOsTaskManager.CreateTask(ups);
        private static void Ups_Update(Ups ups) => HypnOsTaskManager.UpdateTask(ups);
        private static void Ups_Remove(Ups ups) => HypnOsTaskManager.RemoveTask(ups);

        private static void Host_Add(Host host) => HypnOsTaskManager.CreateTask(host);
        private static void Host_Update(Host host) => HypnOsTaskManager.UpdateTask(host);
        private static void Host_Remove(Host host) => HypnOsTaskManager.RemoveTask(host);

        /// <summary>
        /// The physical host argument is ignored for all three commands; any change triggers the
        /// same recompute of UPS data.
        /// </summary>
        private static void PhysicalHost_Add(PhysicalHost physicalHost) => Utils.UpdateUpsAfterPhysicalHostChange();
        private static void PhysicalHost_Update(PhysicalHost physicalHost) => Utils.UpdateUpsAfterPhysicalHostChange();
        private static void PhysicalHost_Remove(PhysicalHost physicalHost) => Utils.UpdateUpsAfterPhysicalHostChange();

        private static void VirtualCenter_Add(VirtualCenter virtualCenter) => HypnOsTaskManager.CreateTask(virtualCenter);
        private static void VirtualCenter_Update(VirtualCenter virtualCenter) => HypnOsTaskManager.UpdateTask(virtualCenter);
        private static void VirtualCenter_Remove(VirtualCenter virtualCenter) => HypnOsTaskManager.RemoveTask(virtualCenter);
        #endregion

        #region handle shutdowns
        /// <summary>
        /// A client's shutdown request starts a task right away, with the flag set to true in both
        /// of these calls.
        /// </summary>
        private static void PhysicalHost_Shutdown(PhysicalHost physicalHost)
            => HypnOsTaskManager.CreatePhysicalHostShutdownTask(physicalHost, true);
        private static void Host_Shutdown(Host host) 
            => HypnOsTaskManager.CreateShutdownTask(host, true);
        /// <summary>
        /// Shutdown-order and VM-script changes create no task; they are applied to every active
        /// session held in SessionStore.
        /// </summary>
        private static void VirtualMachine_ShutdownOrder(VirtualMachine vm)
        {
            SessionStore.UpdateShutdownTierForAllActiveSessions(vm);
        }
        #endregion

        #region executions
        /// <summary>
        /// Running a script also goes through a new HypnOsTaskManager task.
        /// </summary>
        private static void Script_Execute(Script script) 
            => HypnOsTaskManager.CreateScriptExecutionTask(script);
        private static void VirtualMachine_VmScript(VirtualMachine vm)
        {
            SessionStore.UpdateScriptForAllActiveSessions(vm);
        }
        #endregion

    }
}

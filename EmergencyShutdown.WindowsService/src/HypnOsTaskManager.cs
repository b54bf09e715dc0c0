/*
 * Keeps one long-running background task per UPS, host, vCenter, physical host shutdown and host
 * shutdown, each tracked in a static concurrent dictionary together with the
 * CancellationTokenSource that stops it. Create methods look for an existing task by id, then
 * start the matching Pendulum routine on a LongRunning task whose continuation logs faults. Update
 * methods reload the entity from the database without tracking and copy its fields onto the
 * instance already used as the dictionary key, so the running routine, which holds that same
 * object, sees the new values. Remove methods cancel a task and block until it ends. Host shutdown
 * tasks reuse the Host instance from HostTaskDictionary, so CreateTask(Host) must have run for
 * that host first.
 */
using EmergencyShutdown.Shared.Database;
using static EmergencyShutdown.Shared.LogHandler;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.vSphere;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace EmergencyShutdown.WindowsService
{
    public class HypnOsTaskManager
    {
        /// <summary>
        /// Keys are entity instances, but every method below finds them by scanning Keys for a
        /// matching id, so a lookup costs one pass over all tracked entities.
        /// </summary>
        public static readonly ConcurrentDictionary<Ups, TaskWithCancellationTokenSource> UpsTaskDictionary =
            new ConcurrentDictionary<Ups, TaskWithCancellationTokenSource>();

        public static readonly ConcurrentDictionary<Host, TaskWithCancellationTokenSource> HostTaskDictionary =
            new ConcurrentDictionary<Host, TaskWithCancellationTokenSource>();

        public static readonly ConcurrentDictionary<VirtualCenter, TaskWithCancellationTokenSource>
            VirtualCenterTaskDictionary = new ConcurrentDictionary<VirtualCenter, TaskWithCancellationTokenSource>();

        public static readonly ConcurrentDictionary<PhysicalHost, TaskWithCancellationTokenSource>
            PhysicalHostShutdownTaskDictionary = new ConcurrentDictionary<PhysicalHost, TaskWithCancellationTokenSource>();

        public static readonly ConcurrentDictionary<Host, TaskWithCancellationTokenSource>
            HostShutdownTaskDictionary = new ConcurrentDictionary<Host, TaskWithCancellationTokenSource>();

        public static void CreateTask(Ups ups)
        {
            // The early return keeps at most one task per UPS id, which the SingleOrDefault
            // lookups elsewhere rely on.
            if (UpsTaskDictionary.Keys.SingleOrDefault(e => e.UpsId == ups.UpsId) is not null)
                return;

            // AddTaskToDict invokes Pendulum.UpsTask with its third argument set to true.
            AddTaskToDict(ups, UpsTaskDictionary, Pendulum.UpsTask);
        }

        public static void CreateTask(Host host)
        {
            Host? hostFromDb;
            using (var dbc = new HypnOsContext())
            {
                // The host is reloaded with its UpsHosts links, and because of AsNoTracking and
                // the disposed context, the instance handed to the task is detached from any
                // DbContext.
                hostFromDb = dbc.Hosts.AsNoTracking().Include(i => i.UpsHosts).FirstOrDefault(h => h.HostId == host.HostId);
                if (hostFromDb is null)
                    return;
            }

            // The previous host is passed as null. This call runs before the duplicate check, so
            // it also runs when a task for this host already exists.
            Utils.UpdateUpsAfterHostChange(null, hostFromDb);

            if (HostTaskDictionary.Keys.Any(k => k.HostId == hostFromDb.HostId))
                return;

            AddTaskToDict(hostFromDb, HostTaskDictionary, Pendulum.HostTask);
        }

        public static void CreateTask(VirtualCenter vCenter)
        {
            if (VirtualCenterTaskDictionary.Keys.SingleOrDefault(e => e.VirtualCenterId == vCenter.VirtualCenterId) is not null)
                return;

            AddTaskToDict(vCenter, VirtualCenterTaskDictionary, Pendulum.VirtualCenterTask);
        }

        public static void CreatePhysicalHostShutdownTask(PhysicalHost physicalHost, bool isForceShutdown = false)
        {
            // This early return skips the database load when a shutdown task for this id is
            // already tracked. If one is added in between, the TryAdd below fails and logs.
            if (PhysicalHostShutdownTaskDictionary.Keys.SingleOrDefault(e => e.PhysicalHostId == physicalHost.PhysicalHostId)
                is not null)
                return;

            PhysicalHost? hostFromDb;
            using (var dbc = new HypnOsContext())
            {
                // The UPS links and Scripts are loaded here because the shutdown routine receives
                // only this instance.
                hostFromDb = dbc.PhysicalHosts.AsNoTracking()
                    .Include(i => i.UpsPhysicalHosts).Include(i => i.Scripts)
                    .FirstOrDefault(ph => ph.PhysicalHostId == physicalHost.PhysicalHostId);
            }

            if (hostFromDb is null)
            {
                Log.Error("Failed to create shutdown task: failed to get PhysicalHost from database");
                return;
            }

            // A forced shutdown sets IsShuttingDown under the instance's lock before the task
            // starts. Here the instance is a fresh copy from the database, not one shared with
            // another dictionary.
            if (isForceShutdown)
            {
                lock (hostFromDb.HostShutdownFlagLock)
                {
                    hostFromDb.IsShuttingDown = true;
                }
            }

            var cancellationTokenSource = new CancellationTokenSource();

            // The stored Task is the ContinueWith continuation, not the routine itself. Waiting on
            // it therefore also waits for HandleTaskException, and it does not rethrow the
            // routine's exception.
            var task = Task.Factory
                .StartNew(() => { Pendulum.PhysicalHostShutdownTask(hostFromDb, cancellationTokenSource.Token, isForceShutdown); }, TaskCreationOptions.LongRunning)
                .ContinueWith(HandleTaskException);

            // If TryAdd returns false, the task keeps running but RemoveTaskFromDict can never
            // find it to cancel it.
            if (!PhysicalHostShutdownTaskDictionary.TryAdd(hostFromDb,
                                                           new TaskWithCancellationTokenSource
                                                           {
                                                               Task = task,
                                                               CancellationTokenSource = cancellationTokenSource
                                                           }))
            {
                Log.Error("Spawned a new task but it's not being tracked in the task dictionary");
            }
        }

        public static void CreateShutdownTask(Host host, bool isForceShutdown = false)
        {
            if (HostShutdownTaskDictionary.Keys.SingleOrDefault(e => e.HostId == host.HostId) is not null)
                return;

            // The shutdown task reuses the Host object that is the key in HostTaskDictionary.
            // UpdateTask(Host) changes and the IsShuttingDown flag set below are then visible to
            // both the monitoring and the shutdown routine.
            var hostFromTd = HostTaskDictionary.Keys.SingleOrDefault(e => e.HostId == host.HostId);

            if (hostFromTd is null)
            {
                Log.Error($"Failed to create shutdown task: host {host.Name} not in host task dictionary");
                return;
            }

            if (isForceShutdown)
            {
                // The flag is set under the same lock object the Host exposes, so any code that
                // locks HostShutdownFlagLock reads a consistent value.
                lock (hostFromTd.HostShutdownFlagLock)
                {
                    hostFromTd.IsShuttingDown = true;
                }
            }

            var cancellationTokenSource = new CancellationTokenSource();

            var task = Task.Factory
                .StartNew(() => { Pendulum.HostShutdownTask(hostFromTd, cancellationTokenSource.Token, isForceShutdown); }, TaskCreationOptions.LongRunning)
                .ContinueWith(HandleTaskException);

            if (!HostShutdownTaskDictionary.TryAdd(hostFromTd,
                                                          new TaskWithCancellationTokenSource
                                                          {
                                                              Task = task,
                                                              CancellationTokenSource = cancellationTokenSource
                                                          }))
            {
                Log.Error("Spawned a new task but it's not being tracked in the task dictionary");
            }
        }

        public static void CreateScriptExecutionTask(Script script)
        {
            // Script tasks are fire-and-forget: nothing stores them, so none of the Remove methods
            // can cancel them.
            _ = Task.Run(async () =>
                        {
                            var scriptCancellationTokenSource = new CancellationTokenSource();

                            var scriptExecutionTask = Pendulum.ScriptExecutionTaskAsync(script, scriptCancellationTokenSource.Token);

                            // With int.MaxValue as the limit, the wrapper's wait is effectively
                            // unbounded. Once it returns, the token is cancelled so that a script
                            // still running is told to stop.
                            await Utils.WrapScriptTaskWithTimeout(script, scriptExecutionTask, int.MaxValue);

                            scriptCancellationTokenSource.Cancel();

                            // GetResult waits for the script task if it is still running and
                            // rethrows its exception inside this Task.Run. HandleTaskException
                            // then sees the outer task as faulted and logs it.
                            scriptExecutionTask.GetAwaiter().GetResult();
                        }).ContinueWith(HandleTaskException);
        }

        /// <summary>
        /// This is the shared start-and-track step for the UPS, host and vCenter routines. It
        /// always passes true as the routine's boolean argument, unlike the shutdown creators,
        /// which pass their isForceShutdown value.
        /// </summary>
        private static void AddTaskToDict<T>(T t, ConcurrentDictionary<T,TaskWithCancellationTokenSource> dict,
                                             Action<T, CancellationToken, bool> action)
        {
            var cancellationTokenSource = new CancellationTokenSource();

            var task = Task.Factory
                .StartNew(() => { action(t, cancellationTokenSource.Token, true); }, TaskCreationOptions.LongRunning)
                .ContinueWith(HandleTaskException);

            if (!dict.TryAdd(t,
                                   new TaskWithCancellationTokenSource
                                   {
                                       Task = task,
                                       CancellationTokenSource = cancellationTokenSource
                                   }))
            {
                Log.Error("Spawned a new task but it's not being tracked in the task dictionary");
            }
        }


        public static void UpdateTask(Ups ups)
        {
            // The UPS is expected to be tracked already: the null-forgiving access below requires
            // a key with this id whenever the database row exists.
            var upsFromTd = UpsTaskDictionary.Keys.SingleOrDefault(u => u.UpsId == ups.UpsId);
            Ups? upsFromDb;
            using (var dbc = new HypnOsContext())
            {
                // Manufacturer and both link collections are included because they are copied onto
                // the tracked instance below.
                upsFromDb = dbc.Upses.AsNoTracking()
                    .Include(i => i.UpsPhysicalHosts)
                    .Include(i => i.UpsHosts)
                    .Include(i => i.UpsManufacturer)
                    .FirstOrDefault(u => u.UpsId == ups.UpsId);
            }

            // A UPS missing from the database leaves the tracked instance unchanged.
            if (upsFromDb is null)
                return;

            // Values are copied onto the existing key rather than replacing it, so the dictionary
            // entry and the running task keep the same object.
            upsFromTd!.Name = upsFromDb.Name;
            upsFromTd.InternetProtocolAddress = upsFromDb.InternetProtocolAddress;
            upsFromTd.SnmpCommunity = upsFromDb.SnmpCommunity;
            upsFromTd.Description = upsFromDb.Description;
            upsFromTd.UpsManufacturer = upsFromDb.UpsManufacturer;
            upsFromTd.UpsHosts = upsFromDb.UpsHosts;
            upsFromTd.UpsPhysicalHosts = upsFromDb.UpsPhysicalHosts;
        }

        public static void UpdateTask(Host host)
        {
            var hostFromTd = HostTaskDictionary.Keys.SingleOrDefault(h => h.HostId == host.HostId);
            Host? hostFromDb;
            using (var dbc = new HypnOsContext())
            {
                hostFromDb = dbc.Hosts.AsNoTracking().Include(i => i.UpsHosts).FirstOrDefault(h => h.HostId == host.HostId);
            }

            if (hostFromDb is null)
                return;

            // This call happens before the fields are overwritten, so it still sees the old
            // UpsHosts on hostFromTd next to the new ones on hostFromDb.
            Utils.UpdateUpsAfterHostChange(hostFromTd, hostFromDb);

            hostFromTd!.Name = hostFromDb.Name;
            hostFromTd.InternetProtocolAddress = hostFromDb.InternetProtocolAddress;
            hostFromTd.Username = hostFromDb.Username;
            hostFromTd.Password = hostFromDb.Password;
            hostFromTd.Notes = hostFromDb.Notes;
            hostFromTd.UpsHosts = hostFromDb.UpsHosts;
            hostFromTd.MinUpsOnline = hostFromDb.MinUpsOnline;
            hostFromTd.ShutdownHost = hostFromDb.ShutdownHost;
            hostFromTd.EnableMaintenanceMode = hostFromDb.EnableMaintenanceMode;
            hostFromTd.SuspendVmsAtShutdownEnd = hostFromDb.SuspendVmsAtShutdownEnd;
        }

        public static void UpdateTask(VirtualCenter vCenter)
        {
            var vCenterFromTd = VirtualCenterTaskDictionary.Keys.SingleOrDefault(vc => vc.VirtualCenterId == vCenter.VirtualCenterId);
            VirtualCenter? vCenterFromDb;
            using (var dbc = new HypnOsContext())
            {
                // Only scalar fields are copied below, so no related data is included in this
                // query.
                vCenterFromDb = dbc.VirtualCenters.AsNoTracking().FirstOrDefault(vc => vc.VirtualCenterId == vCenter.VirtualCenterId);
            }

            if (vCenterFromDb is null)
                return;

            vCenterFromTd!.Name = vCenterFromDb.Name;
            vCenterFromTd.InternetProtocolAddress = vCenterFromDb.InternetProtocolAddress;
            vCenterFromTd.Username = vCenterFromDb.Username;
            vCenterFromTd.Password = vCenterFromDb.Password;
            vCenterFromTd.Notes = vCenterFromDb.Notes;
            vCenterFromTd.DisableDrs = vCenterFromDb.DisableDrs;
            vCenterFromTd.DisableHa = vCenterFromDb.DisableHa;
        }


        public static void RemoveTask(Ups ups)
        {
            var upsFromTd = UpsTaskDictionary.Keys.SingleOrDefault(e => e.UpsId == ups.UpsId);

            if (upsFromTd is null)
                return;

            // Removal uses the instance found in Keys, because TryRemove needs the stored key
            // rather than the caller's object.
            RemoveTaskFromDict(upsFromTd, UpsTaskDictionary);
        }

        public static void RemoveTask(Host host)
        {
            var hostFromTd = HostTaskDictionary.Keys.SingleOrDefault(e => e.HostId == host.HostId);

            if (hostFromTd is not null)
            {
                // The new host is passed as null when the host is removed. After that comes the
                // task removal, which cancels the task and waits for it.
                Utils.UpdateUpsAfterHostChange(hostFromTd, null);
                RemoveTaskFromDict(hostFromTd, HostTaskDictionary);
            }

            // The session is dropped even when no task was tracked for this host.
            SessionStore.RemoveSession(host);
        }

        public static void RemoveTask(VirtualCenter vCenter)
        {
            var vCenterFromTd = VirtualCenterTaskDictionary.Keys.SingleOrDefault(e => e.VirtualCenterId == vCenter.VirtualCenterId);

            if (vCenterFromTd is not null)
            {
                RemoveTaskFromDict(vCenterFromTd, VirtualCenterTaskDictionary);
            }

            // As with hosts, the vCenter's session is removed whether or not a task existed.
            SessionStore.RemoveSession(vCenter);
        }

        public static void RemovePhysicalHostScriptTask(PhysicalHost physicalHost)
        {
            var physicalHostFromTd = PhysicalHostShutdownTaskDictionary.Keys.SingleOrDefault(e => e.PhysicalHostId == physicalHost.PhysicalHostId);

            if (physicalHostFromTd is null)
                return;

            // This cancels and waits for a physical host shutdown task. It does not touch scripts
            // that CreateScriptExecutionTask started.
            RemoveTaskFromDict(physicalHostFromTd, PhysicalHostShutdownTaskDictionary);
        }

        public static void RemoveShutdownTask(Host host)
        {
            var hostFromTd = HostShutdownTaskDictionary.Keys.SingleOrDefault(e => e.HostId == host.HostId);

            if (hostFromTd is null)
                return;

            RemoveTaskFromDict(hostFromTd, HostShutdownTaskDictionary);
        }

        private static void RemoveTaskFromDict<T>(T t, ConcurrentDictionary<T, TaskWithCancellationTokenSource> taskDict)
        {
            // The entry is removed before cancelling, so a concurrent Create call can add a new
            // task while the old one is still stopping.
            if(taskDict.TryRemove(t, out var e))
            {
                e.CancellationTokenSource.Cancel();
                // Wait blocks the calling thread until the routine returns, which depends on the
                // routine honouring the token. It does not throw for a faulted routine, because
                // the stored task is the logging continuation.
                e.Task.Wait();
            }
            else
            {
                Log.Error("Could not remove object from the task dictionary");
            }
        }

        /// <summary>
        /// This continuation is attached to every task started here. Tasks that succeeded or were
        /// cancelled are ignored, while a faulted task's AggregateException is read, which marks it
        /// observed, and logged as fatal.
        /// </summary>
        internal static void HandleTaskException(Task task)
        {
            if (!task.IsFaulted)
                return;

            Log.Fatal(task.Exception);
        }
    }
}

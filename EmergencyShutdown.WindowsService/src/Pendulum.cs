/*
 * Runs the Windows service. OnStart migrates and seeds the database, loads licence, settings and
 * mode into statics, and starts a task for each stored host, vCenter and UPS, plus licence,
 * monitoring and mailing loops. A UPS state change starts a shutdown task for each assigned host
 * that has turned critical. A host shutdown waits a grace period, may adjust cluster DRS/HA and
 * shuts VMs tier by tier; then, as its flags allow, it suspends VMs, enters maintenance mode and
 * powers off. Physical hosts run tier scripts instead. Unless forced, both stop once the host is
 * no longer critical, and both publish ShutdownState over IPC and may wait for one another per
 * tier section.
 */
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.Database;
using static EmergencyShutdown.Shared.IpcBase.Message;
using EmergencyShutdown.Shared.Mailing;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.MVVM.Utils;
using EmergencyShutdown.Shared.vSphere;
using EmergencyShutdown.WindowsService.Monitoring;
using log4net;
using Microsoft.EntityFrameworkCore;
using SnmpSharpNet;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using License = EmergencyShutdown.Shared.MVVM.Models.License;
using Monitor = EmergencyShutdown.WindowsService.Monitoring.Monitor;
using VimApi = Vim25Api;

namespace EmergencyShutdown.WindowsService
{
    public partial class Pendulum : ServiceBase
    {
        /// <summary>
        /// Shared by every task. PushMessage sends hosts, UPS units, scripts, VMs and vCenters to
        /// the UI after each state change, and the LicenseOrSettingsChanged event is wired to the
        /// mailman in MailingTask.
        /// </summary>
        public static readonly IpcServer IpcServer = new IpcServer();
        /// <summary>
        /// One instance that every loop reads for its delays and flags. Shutdown tasks call
        /// GetValuesFromDatabase on it before acting, which changes the values for all running
        /// tasks at once. Loops that cached a value when they started, such as MonitoringTask, keep
        /// the old one.
        /// </summary>
        public static EmergencyShutdown.Shared.MVVM.Models.Settings Settings = new EmergencyShutdown.Shared.MVVM.Models.Settings();
        /// <summary>
        /// The licence state LicenseTask last saw. It starts at the enum's default value, so a
        /// licence whose first state equals that default sends no mail.
        /// </summary>
        private static License.LicenseState _previousLicenseState;

        #region Members

        /// <summary>
        /// Reloaded at the start of every shutdown task. Only PendulumMode.Active lets a shutdown
        /// act on machines. In any other mode the task still walks the grace period and end states
        /// and queues its mails, but sends no vSphere calls and runs no scripts.
        /// </summary>
        public static EmergencyShutdown.Shared.MVVM.Models.Pendulum DbPendulum;
        /// <summary>
        /// Set in OnStart and again at the start of each shutdown task. LicenseTask reads it, and
        /// MailingTask hands the current value to its Mailman. A null or expired licence makes a
        /// shutdown task return before its grace period.
        /// </summary>
        public static License License;
        private IContainer components;

        #endregion

        #region Tasks

        /// <summary>
        /// Polls the licence every LicenseTaskDelayInMilliseconds and queues a mail only when the
        /// state differs from the last one seen, not on every pass. Example: ExpiresSoon,
        /// ExpiresSoon, Expired over three passes queue one ExpiresSoon mail and one Expired mail.
        /// States other than the four in the switch update the stored state without a mail, and
        /// nothing is checked while License is null. Any exception ends this loop; it is logged,
        /// and after one delay a new LicenseTask starts, keeping _previousLicenseState.
        /// </summary>
        public static void LicenseTask()
        {
            try
            {
                LogHandler.Log.Debug("License task started");

                while (true)
                {
                    if (License != null)
                    {
                        LogHandler.Log.Debug(License);

                        // Read once, so the comparison, the switch and the stored value all use
                        // the same state.
                        License.LicenseState currentLicenseState = License.State;
                        if (currentLicenseState != _previousLicenseState)
                        {
                            MailDefinitionFactory.MailEvent? mailEvent = null;
                            switch (currentLicenseState)
                            {
                                case License.LicenseState.Expired:
                                    mailEvent = MailDefinitionFactory.MailEvent.LicenseExpired;
                                    break;
                                case License.LicenseState.ExpiresSoon:
                                    mailEvent = MailDefinitionFactory.MailEvent.LicenseExpiresSoon;
                                    break;
                                case License.LicenseState.SupportExpiresSoon:
                                    mailEvent = MailDefinitionFactory.MailEvent.LicenseSupportExpiresSoon;
                                    break;
                                case License.LicenseState.SupportExpired:
                                    mailEvent = MailDefinitionFactory.MailEvent.LicenseSupportExpired;
                                    break;
                            }

                            if (mailEvent != null)
                            {
                                MailBuffer.Add(new MailBuffer.Item(mailEvent.Value, License));
                            }

                            // Stored even when no mail was chosen. Leaving a mailed state for any
                            // other state and coming back mails again, for example Expired, then
                            // an unmailed state, then Expired.
                            _previousLicenseState = currentLicenseState;
                        }
                    }
                    Thread.Sleep(Settings.LicenseTaskDelayInMilliseconds);
                }
            }
            catch (Exception ex)
            {
                LogHandler.Log.Error(ex);
                Thread.Sleep(Settings.LicenseTaskDelayInMilliseconds);
                // Restarts on a new task instead of looping here, so this call returns and its
                // stack is released.
                Task.Factory.StartNew(LicenseTask);
            }
        }

        /// <summary>
        /// Creates one Mailman from the current License and Settings and subscribes its
        /// UpdateSmtpClient to the IPC server's change event, so SMTP changes reach it without a
        /// restart. Every MailingTaskDelayInMilliseconds it takes the queued items from MailBuffer
        /// and sends them one at a time. An exception outside SendMail is logged; after one delay a
        /// fresh MailingTask starts with a new Mailman. finally then removes only this run's
        /// handler, since the new run's handler belongs to a different Mailman and is not equal to
        /// it.
        /// </summary>
        public static void MailingTask()
        {
            IpcServer.LicenseOrSettingsChangedEventHandler handler = null;
            try
            {
                LogHandler.Log.Debug("Mailing task started");

                Mailman mailman = new Mailman(License, Settings);

                handler = mailman.UpdateSmtpClient;
                IpcServer.LicenseOrSettingsChanged += handler;

                while (true)
                {
                    foreach (MailBuffer.Item mailItem in MailBuffer.Clear())
                    {
                        // SendMail catches errors per item, so one failing mail does not stop the
                        // rest of the batch.
                        SendMail(mailItem, mailman);
                    }

                    Thread.Sleep(Settings.MailingTaskDelayInMilliseconds);
                }
            }
            catch (Exception ex)
            {
                LogHandler.Log.Error(ex);
                Thread.Sleep(Settings.MailingTaskDelayInMilliseconds);
                Task.Factory.StartNew(MailingTask);
            }
            finally
            {
                if (handler != null)
                {
                    IpcServer.LicenseOrSettingsChanged -= handler;
                }
            }
        }

        /// <summary>
        /// Builds the mail from the event, its object and the time the item was posted, not the
        /// time of sending, and delivers it. Any failure is logged and the item is dropped; it is
        /// not put back into MailBuffer.
        /// </summary>
        private static void SendMail(MailBuffer.Item mailItem, Mailman mailman)
        {
            try
            {
                MailDefinition mail = MailDefinitionFactory.Create(mailItem.MailEvent, mailItem.MailObject, mailItem.PostedAt);
                mailman.Deliver(mail);
            }
            catch (Exception ex)
            {
                LogHandler.Log.Error($"Failed to send mail '{mailItem.MailEvent}': {ex}");
            }
        }

        /// <summary>
        /// Keeps one connection monitor per configured host or vCenter address and one script
        /// monitor per script with a test path. Both maps are rebuilt from the database on every
        /// pass, but existing monitor objects are reused, so their ConsecutiveFailureCount carries
        /// over. Each pass starts every monitor's test on its own task and then sleeps without
        /// waiting for the tests. The delay and the failure threshold are read once, at start.
        /// After an exception the task restarts with empty maps, and so with fresh monitors and
        /// counters.
        /// </summary>
        public static void MonitoringTask()
        {
            // The delay is counted in whole seconds, because the milliseconds are divided by 1000
            // in integer arithmetic. For example, 30500 ms gives 30 s and so a 30000 ms sleep, and
            // a value under 1000 gives no sleep at all.
            TimeSpan loopDelaySpan = new TimeSpan(hours: 0, minutes: 0, seconds: Settings.MonitoringTaskDelayInMilliseconds / 1000);
            int criticalFailureCount = Settings.CriticalMonitoringFailureCount;

            Dictionary<string, ConnectionMonitor> connectionMonitors = new Dictionary<string, ConnectionMonitor>();
            Dictionary<int, ScriptMonitor> scriptMonitors = new Dictionary<int, ScriptMonitor>();

            try
            {
                LogHandler.Log.Debug("Monitoring task started");

                while (true)
                {
                    connectionMonitors = UpdateConnectionMonitors(connectionMonitors);
                    scriptMonitors = UpdateScriptMonitors(scriptMonitors);

                    List<Monitor> allMonitors = connectionMonitors.Values.Cast<Monitor>().ToList();
                    allMonitors.AddRange(scriptMonitors.Values);

                    foreach (Monitor monitor in allMonitors)
                    {
                        _ = Task.Factory.StartNew(() =>
                        {
                            //Run monitor test synchronously
                            monitor.RunTest().GetAwaiter().GetResult();

                            // Mails at every multiple of the threshold rather than once. With a
                            // threshold of 3, failures 3, 6 and 9 each queue the monitor's failure
                            // mail, while failure 4 does not.
                            if (monitor.ConsecutiveFailureCount > 0 && monitor.ConsecutiveFailureCount % criticalFailureCount == 0)
                            {
                                LogHandler.Log.Warn($"Repeated failure: {monitor.FailureMessage}. This might break shutdown functionality");
                                MailBuffer.Add(monitor.FailureMailItem);
                            }
                        }).ContinueWith(HypnOsTaskManager.HandleTaskException);
                    }

                    Thread.Sleep((int)loopDelaySpan.TotalSeconds * 1000);
                }
            }
            catch (Exception ex)
            {
                LogHandler.Log.Error(ex);
                Thread.Sleep((int)loopDelaySpan.TotalSeconds * 1000);
                Task.Factory.StartNew(MonitoringTask);
            }
        }

        /// <summary>
        /// Hosts and vCenters are both CredentialsWithUrl, so one list carries every address the
        /// connection monitors need. AddRange enumerates each query inside the using block, so the
        /// rows are loaded before the context is disposed, and AsNoTracking keeps the context from
        /// tracking them.
        /// </summary>
        private static List<CredentialsWithUrl> GetConfiguredCredentialsWithUrls()
        {
            List<CredentialsWithUrl> allCredentialsWithUrls = new List<CredentialsWithUrl>();
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                IQueryable<Host> hostList = dbContext.Hosts.AsNoTracking();
                allCredentialsWithUrls.AddRange(hostList);
                IQueryable<VirtualCenter> virtualCenterList = dbContext.VirtualCenters.AsNoTracking();
                allCredentialsWithUrls.AddRange(virtualCenterList);
            }
            //Ups is skipped due to different SNMP-based monitoring implementation

            return allCredentialsWithUrls;
        }

        /// <summary>
        /// Builds a new map keyed by address from the configured entries. An address that is
        /// already monitored keeps its existing monitor, an unseen one gets a HostMonitor or
        /// VirtualCenterMonitor, and addresses no longer configured drop out, because only
        /// configured keys are copied. If a host and a vCenter share an address that is not yet
        /// monitored, the vCenter comes later in the list, so its monitor replaces the host's under
        /// that key.
        /// </summary>
        private static Dictionary<string, ConnectionMonitor> UpdateConnectionMonitors(Dictionary<string, ConnectionMonitor> connectionMonitors)
        {
            Dictionary<string, ConnectionMonitor> newConnectionMonitors = new Dictionary<string, ConnectionMonitor>();

            List<CredentialsWithUrl> configuredCredentialsWithUrls = GetConfiguredCredentialsWithUrls();
            foreach (CredentialsWithUrl i in configuredCredentialsWithUrls)
            {
                string key = i.InternetProtocolAddress;
                if (connectionMonitors.ContainsKey(key))
                {
                    newConnectionMonitors[key] = connectionMonitors[key];
                    continue;
                }
                // Only Host and VirtualCenter entries get a monitor; any other CredentialsWithUrl
                // type is left out of the map.
                switch (i)
                {
                    case Host host:
                        newConnectionMonitors[key] = new HostMonitor(host);
                        break;
                    case VirtualCenter virtualCenter:
                        newConnectionMonitors[key] = new VirtualCenterMonitor(virtualCenter);
                        break;
                }
            }

            return newConnectionMonitors;
        }

        /// <summary>
        /// Works like UpdateConnectionMonitors, but is keyed by ScriptId and limited to scripts
        /// with a test script path, so a script whose test path is cleared loses its monitor on the
        /// next pass. Include loads each script's PhysicalHost while the context is still open,
        /// because the context is disposed before the monitors get the scripts.
        /// </summary>
        private static Dictionary<int, ScriptMonitor> UpdateScriptMonitors(Dictionary<int, ScriptMonitor> scriptMonitors)
        {
            List<Script> scripts = new List<Script>();
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                scripts.AddRange(dbContext.Scripts.AsNoTracking().Include(i => i.PhysicalHost).Where(s => !string.IsNullOrEmpty(s.TestScriptPath)));
            }

            Dictionary<int, ScriptMonitor> filteredScriptMonitors = new Dictionary<int, ScriptMonitor>();

            foreach (Script script in scripts)
            {
                int key = script.ScriptId;
                if (scriptMonitors.ContainsKey(key))
                {
                    filteredScriptMonitors[key] = scriptMonitors[key];
                    continue;
                }
                filteredScriptMonitors[key] = new ScriptMonitor(script);
            }

            return filteredScriptMonitors;
        }

        /// <summary>
        /// Runs one host's shutdown from the grace period to hypervisor power-off. It first reloads
        /// mode, licence and settings and waits the grace period. In Active mode it may switch
        /// cluster DRS/HA and shuts the First, Middle and Last tiers; then, as the host's flags
        /// allow, it suspends what is left, enters maintenance mode and shuts the hypervisor down.
        /// Unless forced, it returns between steps once the host is no longer critical. On every
        /// exit, exceptions included, finally publishes the end state, ends the session, cancels
        /// and awaits the script tasks and removes the task from HypnOsTaskManager.
        /// </summary>
        public static void HostShutdownTask(Host host, CancellationToken cancellationToken, bool isForceShutdown = false)
        {
            LogHandler.Log.Debug($"Shutdown task for host '{host.Name}' started");
            // Cleared only at the end of the normal path. Every early return and every exception
            // leaves it true, so EndShutdownTask queues no completed mail.
            bool prematureShutdownTaskCancellation = true;

            List<TaskWithCancellationTokenSource> scriptTasks = new List<TaskWithCancellationTokenSource>();
            // Other host shutdown tasks read this list through HasVmAlreadyBeenWaitedFor, so the
            // previous run's entries are removed before this run fills it again.
            host.VmsAlreadyWaitedFor.Clear();

            // The wrapper supplies the HostSession used for every vSphere call below; finally
            // abandons it and logs it out.
            HostSessionWrapper wrapper = new HostSessionWrapper(host);
            try
            {
                DbPendulum = EmergencyShutdown.Shared.MVVM.Models.Pendulum.FromDatabase();
                License = License.FromDatabase();
                // Returning here still runs finally. EndShutdownTask therefore marks a host that
                // is still critical as shut down, and ConsiderToStartShutdownTask starts no new
                // task for it until it recovers.
                if (License == null || License.State == License.LicenseState.Expired)
                {
                    return;
                }

                // Reloads the shared Settings for all tasks, so the grace time and every wait
                // below use the stored values.
                Settings.GetValuesFromDatabase();

                MailBuffer.Add(new MailBuffer.Item(MailDefinitionFactory.MailEvent.HostGracePeriodStarted, host));
                // The started mail is queued before the wait. If the host stops being critical
                // during the grace period, the canceled mail follows and the task ends.
                if (!WaitGracePeriod(host, isForceShutdown))
                {
                    MailBuffer.Add(new MailBuffer.Item(MailDefinitionFactory.MailEvent.HostGracePeriodCanceled, host));
                    return;
                }

                bool programIsActive = DbPendulum.Mode == EmergencyShutdown.Shared.MVVM.Models.Pendulum.PendulumMode.Active;

                LogHandler.Log.Info($"Host '{host.Name}': grace period ellapsed; " + (programIsActive ? "starting shutdown" : "skipping shutdown (debug mode)"));
                if (programIsActive)
                {
                    //Set HA/DRS for all applicable vCenters
                    try
                    {
                        // Walks the vCenters that have a running task and stops at the first one
                        // that lists this host. A vCenter with neither flag set, a failed login or
                        // a host missing from its inventory moves the search on to the next
                        // vCenter. The inner finally logs each opened session out, also on
                        // continue and break. Any error in this block is logged, and the shutdown
                        // goes on with HA/DRS left as they are.
                        foreach (VirtualCenter vc in HypnOsTaskManager.VirtualCenterTaskDictionary.Keys)
                        {
                            if (!vc.DisableDrs && !vc.DisableHa)
                            {
                                LogHandler.Log.Debug($"HA/DRS for vCenter '{vc.Name}' remains untouched because it is not configured");
                                continue;
                            }

                            VirtualCenterSession vCenterSession = new VirtualCenterSession(vc, false);
                            if (!vCenterSession.EnsureLogin(null, Settings.VcConnectionTimeoutForShutdownTaskInMilliseconds))
                            {
                                LogHandler.Log.Warn($"Could not log in to vCenter '{vc.Name}' skipping possible HA/DRS reconfiguration");
                                continue;
                            }

                            try
                            {
                                // Looks the host up in this vCenter's inventory by the UUID that
                                // the direct host session reports, with no datacenter given.
                                VimApi.ManagedObjectReference hostMoRef = vCenterSession.VimService.FindByUuid(vCenterSession.ServiceContent.searchIndex, null, wrapper.HostSession.HostUuid, false, false, false);

                                if (hostMoRef == null)
                                {
                                    LogHandler.Log.Debug($"The current host '{host.Name}' is not listed under the virtual center '{vc.Name}' inventory");
                                    continue;
                                }

                                VimApi.ObjectContent[] clusterComputeResource = RetrieveClusterForHost(hostMoRef, vCenterSession);

                                if (clusterComputeResource == null || clusterComputeResource.Length == 0)
                                {
                                    LogHandler.Log.Debug($"Failed to find cluster compute resource for host '{host.Name}' under the virtual center '{vc.Name}'");
                                    // Break, not continue: a vCenter that lists the host but has
                                    // no cluster for it ends the search.
                                    break;
                                }

                                SetHaAndDrsForCluster(clusterComputeResource[0].obj, vCenterSession);
                                break;
                            }
                            finally
                            {
                                vCenterSession.Logout();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHandler.Log.Error($"Unexpected error while setting HA/DRS for host '{host.Name}'. Continuing shutdown process leaving HA/DRS untouched", ex);
                    }

                    List<ShutdownTier> tiers = new List<ShutdownTier> { EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.First, EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.Middle, EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.Last };
                    // Runs the three tiers in order, and a canceled tier ends the task. A tier
                    // that reports a lost connection runs again after
                    // EsxHostTaskDelayInMilliseconds, because i-- undoes the loop's increment. For
                    // example, if Middle fails at i = 1, i becomes 0 and then 1 again. There is no
                    // retry limit; the tier repeats for as long as it reports a lost connection.
                    for (int i = 0; i < tiers.Count; i++)
                    {
                        ShutdownTier tier = tiers[i];
                        ShutdownTierResponse response = ShutdownTier(wrapper.HostSession, scriptTasks, isForceShutdown, tier);
                        if (response.IsShutdownCanceled)
                        {
                            return;
                        }
                        if (response.RetryShutdownTier)
                        {
                            i--;
                            Thread.Sleep(Settings.EsxHostTaskDelayInMilliseconds);
                        }
                    }

                    // The same check is repeated before each later step. Returning leaves the
                    // premature flag set, so EndShutdownTask treats the host as recovered once it
                    // is no longer critical.
                    if (!HostVisitor.HostCriticalCheck.IsCritical(host, Settings.HandleNotRespondingUpsAsOnBattery) && !isForceShutdown)
                    {
                        return;
                    }
                    //Suspend remaining VMs
                    if (host.SuspendVmsAtShutdownEnd)
                    {
                        LogHandler.Log.Info($"Host '{host.Name}': suspending all VMs which are not powered-off (including Crash-Tier)");

                        // Up to three passes, five seconds apart. SuspendRemainingVms returns
                        // false only when the host connection is lost, so a recovered host or a
                        // completed pass ends the loop at once.
                        int retryLimit = 3;
                        for (int i = 0; i < retryLimit; i++)
                        {
                            if (SuspendRemainingVms(wrapper.HostSession, isForceShutdown))
                            {
                                break;
                            }
                            Thread.Sleep(5000);
                        }
                    }

                    if (!HostVisitor.HostCriticalCheck.IsCritical(host, Settings.HandleNotRespondingUpsAsOnBattery) && !isForceShutdown)
                    {
                        return;
                    }

                    // Taken once from the current VM list. If any VM on the host is flagged
                    // IsHypnOS, both maintenance mode and hypervisor shutdown are skipped, while
                    // the crash tier is still handled afterwards.
                    ManagedObjectReferenceEx hypnOsHostVm = wrapper.HostSession.VirtualMachines.FirstOrDefault(hostVm =>
                    {
                        return hostVm.IsHypnOS;
                    });

                    //Enable maintenance mode
                    if (host.EnableMaintenanceMode)
                    {
                        if (hypnOsHostVm != null)
                        {
                            string vmAttributes = string.Join(", ", hypnOsHostVm.Attributes.Select(x => $"{x.Key}: {x.Value?.ToString()}"));
                            LogHandler.Log.Info($"Blocking enabling maintenance mode: A virtual machine ('{vmAttributes}') on the host {host.Name} was recognized as hypnOS host");
                        }
                        else
                        {
                            // Retries every 30 s for up to 90 s. When each attempt fails quickly,
                            // that gives about four attempts, at 0, 30 and 60 s and just after 90
                            // s. EnableMaintenanceMode waits for its task to finish, so one
                            // attempt can take much longer. The result is ignored, and the
                            // shutdown continues whether or not the host entered maintenance mode.
                            _ = WaitToMeetCondition(() =>
                            {
                                return EnableMaintenanceMode(wrapper.HostSession);
                            }, 90, 30 * 1000);
                        }
                    }

                    if (!HostVisitor.HostCriticalCheck.IsCritical(host, Settings.HandleNotRespondingUpsAsOnBattery) && !isForceShutdown)
                    {
                        return;
                    }

                    //Shutdown hypervisor (only if active)
                    if (host.ShutdownHost)
                    {
                        if (hypnOsHostVm != null)
                        {
                            string vmAttributes = string.Join(", ", hypnOsHostVm.Attributes.Select(x => $"{x.Key}: {x.Value?.ToString()}"));
                            LogHandler.Log.Info($"A virtual machine ('{vmAttributes}') on the host {host.Name} was recognized as hypnOS host. Skipping hypervisor shutdown");
                        }
                        else
                        {
                            // The power-off request is sent without watching its task. The session
                            // is then abandoned, and the state is polled every 250 ms until it is
                            // no longer Connected or HostHypervisorShutdownWaitPeriodInMinutes
                            // have passed; the outcome is ignored.
                            HostShutdown(wrapper.HostSession);

                            wrapper.AbandonSession();
                            _ = WaitToMeetCondition(() =>
                            {
                                return !(wrapper.HostSession.State == BaseSession.BaseSessionState.Connected);
                            }, Settings.HostHypervisorShutdownWaitPeriodInMinutes * 60, 250);
                        }
                    }
                }

                //Ensure crash-tier host properties before ending shutdown task
                HandleHostCrashTier(host, programIsActive);

                // Reached at the end of the normal path, in Active or any other mode; from here on
                // EndShutdownTask may queue the completed mail.
                prematureShutdownTaskCancellation = false;
                return;
            }
            catch (Exception ex)
            {
                LogHandler.Log.Error(ex);
                return;
            }
            finally
            {
                // EndShutdownTask first publishes the end state and queues the mails. The session
                // is then abandoned and logged out, and the script tasks are cancelled while this
                // thread blocks until all of them have ended. Only after that is the task removed
                // from HypnOsTaskManager.
                EndShutdownTask(host, MailDefinitionFactory.MailEvent.HostShutdownCompleted, MailDefinitionFactory.MailEvent.HostRecovered, prematureShutdownTaskCancellation);
                wrapper.AbandonSession();
                wrapper.HostSession?.Logout();
                foreach (TaskWithCancellationTokenSource scriptTask in scriptTasks)
                {
                    scriptTask.CancellationTokenSource.Cancel();
                }
                Task.WhenAll(scriptTasks.Select(s => s.Task)).GetAwaiter().GetResult();
                HypnOsTaskManager.RemoveShutdownTask(host);
            }
        }

        /// <summary>
        /// Ends a host or physical host shutdown under HostShutdownFlagLock, the lock
        /// ConsiderToStartShutdownTask takes before starting or recovering a host. Example: power
        /// returns during a tier, so the task ended early and the host is not critical;
        /// IsShutdownCompleted ends false, the state is Idle, and only the recovered mail is
        /// queued. If the run completed and power is still out, the completed mail is queued and
        /// IsShutdownCompleted stays true, so no second shutdown starts for that host. Mails are
        /// queued only after the lock is released.
        /// </summary>
        private static void EndShutdownTask<T>(T host, MailDefinitionFactory.MailEvent? completedMailEvent, MailDefinitionFactory.MailEvent? recoveredMailEvent, bool prematureShutdownTaskCancellation) where T : BaseHost
        {
            var mailEvents = new List<MailDefinitionFactory.MailEvent>();
            lock (host.HostShutdownFlagLock)
            {
                if (!prematureShutdownTaskCancellation)
                {
                    LogHandler.Log.Debug($"{host.GetType().Name} {host.Name} shutdown completed.");
                    if (completedMailEvent != null)
                    {
                        mailEvents.Add(completedMailEvent.Value);
                    }
                }
                host.IsShuttingDown = false;
                // The lock is held across this one-second pause, so ConsiderToStartShutdownTask
                // waits and never sees the host with both flags cleared.
                Thread.Sleep(1 * 1000);
                host.IsShutdownCompleted = true;
                // dynamic picks the IsCritical overload for the runtime type, Host or
                // PhysicalHost, because T is known here only as BaseHost.
                if (!HostVisitor.HostCriticalCheck.IsCritical((dynamic)host, Settings.HandleNotRespondingUpsAsOnBattery))
                {
                    LogHandler.Log.Debug($"{host.GetType().Name} {host.Name} recovering ...");
                    host.IsShutdownCompleted = false;
                    host.ShutdownState = new HostShutdownState
                    {
                        State = HostShutdownState.ShutdownState.Idle,
                    };
                    if (recoveredMailEvent != null)
                    {
                        mailEvents.Add(recoveredMailEvent.Value);
                    }
                }
            }

            foreach (MailDefinitionFactory.MailEvent mailEvent in mailEvents)
            {
                MailBuffer.Add(new MailBuffer.Item(mailEvent, host));
            }

            // Clears the countdown shown in the UI and pushes the whole host with its final flags
            // and state.
            host.ShutdownTimerInSeconds = 0;
            IpcServer.PushMessage(CommandType.Update, host);
        }

        /// <summary>
        /// Asks the property collector for the ClusterComputeResource objects reached from the host
        /// through its parent link; skip leaves the host itself out of the result. A standalone
        /// host's parent is a plain compute resource, which matches no ClusterComputeResource, so
        /// the result is empty or null and the caller ends its vCenter search. No properties are
        /// requested, and only the returned object references are used.
        /// </summary>
        private static VimApi.ObjectContent[] RetrieveClusterForHost(VimApi.ManagedObjectReference hostMoRef, VirtualCenterSession vCenterSession)
        {
            VimApi.TraversalSpec computeResourceTraversal = new VimApi.TraversalSpec
            {
                type = "HostSystem",
                path = "parent"
            };

            VimApi.ObjectSpec clusterHostObjectSpec = new VimApi.ObjectSpec
            {
                obj = hostMoRef,
                skip = true,
                selectSet = new VimApi.SelectionSpec[] { computeResourceTraversal }
            };

            VimApi.PropertyFilterSpec clusterFilterSpec = new VimApi.PropertyFilterSpec
            {
                propSet = new VimApi.PropertySpec[]
                {
                    new VimApi.PropertySpec
                    {
                        type = "ClusterComputeResource",
                    }
                },
                objectSet = new VimApi.ObjectSpec[] { clusterHostObjectSpec }
            };

            return vCenterSession.VimService.RetrieveProperties(vCenterSession.ServiceContent.propertyCollector, new VimApi.PropertyFilterSpec[] { clusterFilterSpec });
        }

        /// <summary>
        /// Reads the cluster's current configurationEx and sends one reconfigure per enabled flag,
        /// each spec carrying only its changed section. DRS gets its default VM behaviour set to
        /// manual, and HA gets host monitoring disabled, with the rest of that section copied from
        /// the current configuration. The third argument, true, asks vSphere to merge the spec into
        /// the existing configuration. Neither returned task is awaited, so the shutdown goes on
        /// while the changes may still be applying.
        /// </summary>
        private static void SetHaAndDrsForCluster(VimApi.ManagedObjectReference clusterMoRef, VirtualCenterSession vCenterSession)
        {
            VirtualCenter vc = vCenterSession.Vc;

            VimApi.PropertyFilterSpec filter = new VimApi.PropertyFilterSpec
            {
                objectSet = new VimApi.ObjectSpec[]
                 {
                    new VimApi.ObjectSpec
                    {
                        obj = clusterMoRef
                    }
                 },
                propSet = new VimApi.PropertySpec[]
                {
                    new VimApi.PropertySpec()
                    {
                        pathSet = new string[] { "configurationEx" },
                        type = clusterMoRef.type
                    }
                }
            };
            VimApi.ClusterConfigInfoEx configInfo = (VimApi.ClusterConfigInfoEx)vCenterSession.VimService.RetrieveProperties(vCenterSession.ServiceContent.propertyCollector, new VimApi.PropertyFilterSpec[] { filter })[0].propSet[0].val;
            if (vc.DisableDrs)
            {
                VimApi.ClusterConfigSpecEx newDrsConfig = new VimApi.ClusterConfigSpecEx
                {
                    drsConfig = configInfo.drsConfig
                };
                // This changes the drsConfig object read above in place, because the spec and
                // configInfo share it.
                newDrsConfig.drsConfig.defaultVmBehavior = VimApi.DrsBehavior.manual;
                _ = vCenterSession.VimService.ReconfigureComputeResource_Task(clusterMoRef, newDrsConfig, true);
                LogHandler.Log.Info($"DRS for '{vc.Name}' set to manual");
            }
            if (vc.DisableHa)
            {
                VimApi.ClusterConfigSpecEx newHaConfig = new VimApi.ClusterConfigSpecEx
                {
                    dasConfig = configInfo.dasConfig
                };
                newHaConfig.dasConfig.hostMonitoring = "disabled";
                _ = vCenterSession.VimService.ReconfigureComputeResource_Task(clusterMoRef, newHaConfig, true);
                LogHandler.Log.Info($"HA for '{vc.Name}' disabled");
            }
        }

        /// <summary>
        /// Shuts down one tier on an ESXi host and waits for it. The VMs come from a copy of the
        /// session's list and include this tier and every lower one, so VMs of earlier tiers that
        /// are still running get handled again; VMs that are already off get no action. After the
        /// pre-section, each VM gets a shutdown action with a pause between VMs. The main section
        /// then waits for the VMs to be off and their scripts to be done. The response tells the
        /// caller to stop (host recovered), retry the tier (connection lost) or go on.
        /// </summary>
        private static ShutdownTierResponse ShutdownTier(HostSession hostSession, List<TaskWithCancellationTokenSource> scriptTasks, bool isForceShutdown, ShutdownTier tier)
        {
            List<Guid> vmsWaitedFor = new List<Guid>();
            bool retryShutdownTier = false;

            Host host = hostSession.Host;

            IEnumerable<ManagedObjectReferenceEx> vms = CopyVirtualMachines(hostSession);

            List<ManagedObjectReferenceEx> vmsToShutdown = FilterVirtualMachinesByTier(vms, tier).ToList();

            HandleHostTierPreSection(host, tier);

            LogHandler.Log.Debug($"Host '{host.Name}' tier '{tier.ToString()}' main-section start");

            host.ShutdownState.TierSection = HostShutdownState.ShutdownTierSection.Main;
            host.ShutdownState.TierSectionState = HostShutdownState.ShutdownTierSectionState.Running;
            IpcServer.PushMessage(CommandType.Update, host);

            Dictionary<Script, TaskWithCancellationTokenSource> vmTasks = new Dictionary<Script, TaskWithCancellationTokenSource>();

            foreach (ManagedObjectReferenceEx vm in vmsToShutdown)
            {
                // A recovered host ends the tier at once; the main section stays Running and no
                // waiting follows.
                if (!HostVisitor.HostCriticalCheck.IsCritical(host, Settings.HandleNotRespondingUpsAsOnBattery) && !isForceShutdown)
                {
                    return new ShutdownTierResponse(isShutdownCanceled: true);
                }

                // After a lost connection the loop stops. retryShutdownTier then makes both waits
                // below return on their first check and keeps the tier unfinished, so the caller
                // runs it again.
                if (hostSession.State != BaseSession.BaseSessionState.Connected)
                {
                    retryShutdownTier = true;
                    break;
                }

                if (vm.IsHypnOS)
                {
                    string vmAttributes = string.Join(", ", vm.Attributes.Select(x => $"{x.Key}: {x.Value?.ToString()}"));
                    LogHandler.Log.Info($"hypnOS detected on VM '{vmAttributes}': skipping shutdown action.");
                    continue;
                }

                // Only VMs that received an action are recorded and followed by the
                // WaitBetweenVmShutdownInSeconds pause; VMs that were already off and failed
                // actions cost no time.
                if (RunVirtualMachineShutdownAction(hostSession.VimService, vm, vmTasks))
                {
                    Guid vmUuid = new Guid(vm.Attributes["summary.config.instanceUuid"].ToString());
                    vmsWaitedFor.Add(vmUuid);

                    //Wait between VMs
                    Thread.Sleep(Settings.WaitBetweenVmShutdownInSeconds * 1000);
                }
            }

            //Wait for hosted VMs to shutdown
            LogHandler.Log.Debug($"Host '{host.Name}' waiting for VMs to shutdown ...");
            // The main-section deadline is set after all actions were sent, and the later tier
            // sync gets whatever is left of it. With a 10-minute period and VMs off after 4
            // minutes, the sync may wait about 6 minutes.
            DateTime endTimeMainSection = DateTime.Now.AddMinutes(Settings.TierMainSectionWaitPeriodInMinutes);
            int tierMainSectionTimeoutInSeconds = Settings.TierMainSectionWaitPeriodInMinutes * 60;

            // Registered in the caller's list, so that HostShutdownTask's finally can cancel and
            // await them.
            scriptTasks.AddRange(vmTasks.Values);
            Task allScriptTasksFinished = Task.WhenAll(vmTasks.Select(st =>
            {
                // The script of a VM that some host shutdown task already waited for gets a
                // timeout of 0; every other script gets the full main-section time.
                int taskTimeout = HasVmAlreadyBeenWaitedFor(st.Key.VirtualMachine.Uuid) ? 0 : tierMainSectionTimeoutInSeconds;
                return Utils.WrapScriptTaskWithTimeout(st.Key, st.Value.Task, taskTimeout);
            }));
            _ = WaitToMeetCondition(() =>
            {
                retryShutdownTier = retryShutdownTier || !(hostSession.State == BaseSession.BaseSessionState.Connected);

                // && binds tighter than ||, so this reads: retry, or all VMs done and all scripts
                // done. A VM counts as done once it is no longer powered on or was already waited
                // for. The copied list holds the session's own VM objects, so power-state updates
                // made to them show here.
                return retryShutdownTier || vmsToShutdown.All(hostVm => IsVmShutdownCompleted(hostVm) || HasVmAlreadyBeenWaitedFor(hostVm)) && allScriptTasksFinished.IsCompleted;
            }, tierMainSectionTimeoutInSeconds, 250);

            LogHandler.Log.Debug($"Host '{host.Name}' VM shutdown finished");

            if (!retryShutdownTier)
            {
                // Only a finished tier records its VMs as waited for and publishes Finished; a
                // tier that will be retried leaves both for its next run.
                host.VmsAlreadyWaitedFor.AddRange(vmsWaitedFor);
                host.ShutdownState.TierSectionState = HostShutdownState.ShutdownTierSectionState.Finished;
                IpcServer.PushMessage(CommandType.Update, host);
            }

            if (Settings.WaitForTiersOnShutdown)
            {
                LogHandler.Log.Debug($"Host '{host.Name}' waiting for tier '{tier.ToString()}' sync ...");
                double remainingMainSectionTimeInSeconds = (endTimeMainSection - DateTime.Now).TotalSeconds;
                LogHandler.Log.Debug($"Host '{host.Name}' remaining tier '{tier.ToString()}' sync time: {remainingMainSectionTimeInSeconds}");

                bool timeout = WaitToMeetCondition(() =>
                {
                    retryShutdownTier = retryShutdownTier || !(hostSession.State == BaseSession.BaseSessionState.Connected);

                    // Synced once every host and physical host shutdown task, this one included,
                    // reports a state at or past this host's current tier section.
                    bool currentTierSyncDone = HypnOsTaskManager.HostShutdownTaskDictionary.All(kvp => kvp.Key.ShutdownState.IsLaterOrSame(host.ShutdownState)) &&
                        HypnOsTaskManager.PhysicalHostShutdownTaskDictionary.All(kvp => kvp.Key.ShutdownState.IsLaterOrSame(host.ShutdownState));

                    return retryShutdownTier || currentTierSyncDone;
                }, (int)Math.Floor(remainingMainSectionTimeInSeconds > 0 ? remainingMainSectionTimeInSeconds : 0), 250);
                LogHandler.Log.Debug($"Host '{host.Name}' synchronization after tier '{tier.ToString()}' main section: {(timeout ? "timeout hit" : "done")}");
            }

            return new ShutdownTierResponse(isShutdownCanceled: false, retryShutdownTier: retryShutdownTier);
        }

        /// <summary>
        /// Ends a host's run by setting the Crash tier's main section to Finished, in any mode, so
        /// the tier sync in other tasks sees this host at that point. Only in Active mode is the
        /// Crash pre-section entered first. With tier waiting on, that pre-section also waits for
        /// physical hosts that run crash-tier scripts.
        /// </summary>
        private static void HandleHostCrashTier(Host host, bool programIsActive = true)
        {
            if (programIsActive)
            {
                HandleHostTierPreSection(host, EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.Crash);
            }

            host.ShutdownState.State = HostShutdownState.ShutdownState.TierShutdown;
            host.ShutdownState.Tier = EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.Crash;
            host.ShutdownState.TierSection = HostShutdownState.ShutdownTierSection.Main;
            host.ShutdownState.TierSectionState = HostShutdownState.ShutdownTierSectionState.Finished;
            IpcServer.PushMessage(CommandType.Update, host);
        }

        /// <summary>
        /// A host has no work of its own in a pre-section, so the section is published as Finished
        /// at once, and the new HostShutdownState replaces whatever the previous tier left. With
        /// WaitForTiersOnShutdown on, the host then waits up to TierPreSectionWaitPeriodInMinutes
        /// for the other shutdown tasks. In effect that is a wait for physical hosts running this
        /// tier's scripts, because WaitForTierSectionSync returns at once when there are none.
        /// </summary>
        private static void HandleHostTierPreSection(Host host, ShutdownTier tier)
        {
            host.ShutdownState = new HostShutdownState
            {
                State = HostShutdownState.ShutdownState.TierShutdown,
                Tier = tier,
                TierSection = HostShutdownState.ShutdownTierSection.Pre,
                TierSectionState = HostShutdownState.ShutdownTierSectionState.Finished
            };
            IpcServer.PushMessage(CommandType.Update, host);

            if (Settings.WaitForTiersOnShutdown)
            {
                WaitForTierSectionSync(host, Settings.TierPreSectionWaitPeriodInMinutes * 60);
            }
        }

        /// <summary>
        /// On an InvalidOperationException from a concurrent change, the copy is retried by
        /// recursion, with no limit on attempts. Select(i =&gt; i).ToList copies only the list; its
        /// entries are the session's own VM objects.
        /// </summary>
        private static IEnumerable<ManagedObjectReferenceEx> CopyVirtualMachines(HostSession hostSession)
        {
            //Copy this to an intermediary enumerable because they sometimes change while being iterated over.
            try
            {
                return hostSession.VirtualMachines.Select(i => i).ToList();
            }
            catch (InvalidOperationException ex)
            {
                LogHandler.Log.Warn($"Could not create copy of virtual machines for host '{hostSession.Host.Name}'. Trying again...", ex);
                return CopyVirtualMachines(hostSession);
            }
        }

        /// <summary>
        /// Keeps the host VMs whose instance UUID matches a database VM of the given tier or a
        /// lower one by the enum's numeric order, so passing Crash selects VMs of every tier up to
        /// Crash. VMs without an instanceUuid attribute or without a database row are never
        /// returned. Any runs a query for each host VM inside the using block, and the result is
        /// complete before the context is disposed.
        /// </summary>
        private static IEnumerable<ManagedObjectReferenceEx> FilterVirtualMachinesByTier(IEnumerable<ManagedObjectReferenceEx> hostVms, ShutdownTier tier)
        {
            List<ManagedObjectReferenceEx> vmsInternal = new List<ManagedObjectReferenceEx>();
            //Enumerate all VMs and find by instance uuid for each running VM on the host
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                //Create list of all VMs of tier or lower for this host
                IQueryable<VirtualMachine> dbTierVMs = dbContext.VirtualMachines.Where(vm => vm.ShutdownTier <= tier);

                foreach (ManagedObjectReferenceEx hostVm in hostVms)
                {
                    if (hostVm.Attributes.TryGetValue("summary.config.instanceUuid", out object vmUuid))
                    {
                        if (dbTierVMs.Any(dbVm => dbVm.Uuid == new Guid(vmUuid.ToString())))
                        {
                            vmsInternal.Add(hostVm);
                        }
                    }
                }
            }
            return vmsInternal;
        }

        /// <summary>
        /// Chooses one action per VM in a fixed order and returns true only if an action was sent
        /// or started. A VM that is not a VirtualMachine or not powered on gives false. Otherwise
        /// forceSuspend suspends it, a VM with a script starts that script instead of any vSphere
        /// call, and a VM with guest tools running gets a guest shutdown; anything else is
        /// suspended. vSphere tasks are not awaited, and any exception is logged and gives false.
        /// scriptTasks is touched only in the script branch, so it may be null when forceSuspend is
        /// true.
        /// </summary>
        private static bool RunVirtualMachineShutdownAction(VimApi.VimService vimService, ManagedObjectReferenceEx vm, Dictionary<Script, TaskWithCancellationTokenSource> scriptTasks, bool forceSuspend = false)
        {
            try
            {
                if (vm.MoRef.type != "VirtualMachine")
                {
                    LogHandler.Log.Warn("The MoRef passed to this function is not a virtual machine");
                    return false;
                }

                // A VM without a power-state attribute is treated as powered on and gets an
                // action.
                if (vm.Attributes.TryGetValue("runtime.powerState", out object vmPowerState) && (VimApi.VirtualMachinePowerState)vmPowerState != VimApi.VirtualMachinePowerState.poweredOn)
                {
                    LogHandler.Log.Debug($"The virtual machine with the MoRef '{vm.MoRef.Value}' is already powered off/suspended");
                    return false;
                }

                if (forceSuspend)
                {
                    string vmAttributes = string.Join(", ", vm.Attributes.Select(x => $"{x.Key}: {x.Value?.ToString()}"));
                    LogHandler.Log.Info($"Suspending the virtual machine object '{vmAttributes}'");
                    vimService.SuspendVM_Task(vm.MoRef);
                    return true;
                }

                if (vm.Script != null)
                {
                    string vmAttributes = string.Join(", ", vm.Attributes.Select(x => $"{x.Key}: {x.Value?.ToString()}"));
                    LogHandler.Log.Info($"Running script { vm.Script.Descriptor} for the virtual machine object '{vmAttributes}'");
                    CancellationTokenSource cts = new CancellationTokenSource();
                    scriptTasks[vm.Script] = new TaskWithCancellationTokenSource { CancellationTokenSource = cts, Task = ScriptExecutionTaskAsync(vm.Script, cts.Token) };
                    return true;
                }

                if (vm.Attributes.TryGetValue("guest.toolsRunningStatus", out object vmToolsRunningStatus) && vmToolsRunningStatus.ToString() == "guestToolsRunning")
                {
                    string vmAttributes = string.Join(", ", vm.Attributes.Select(x => $"{x.Key}: {x.Value?.ToString()}"));
                    LogHandler.Log.Info($"Shutting down the virtual machine object '{vmAttributes}'");
                    vimService.ShutdownGuest(vm.MoRef);
                    return true;
                }

                string vmAttributes2 = string.Join(", ", vm.Attributes.Select(x => $"{x.Key}: {x.Value?.ToString()}"));
                LogHandler.Log.Info($"Suspending the virtual machine object '{vmAttributes2}'");
                vimService.SuspendVM_Task(vm.MoRef);
                return true;
            }
            catch (Exception ex)
            {
                LogHandler.Log.Error($"Unexpected error while shutting down virtual machine '{vm.MoRef.Value}'", ex);
                return false;
            }
        }

        //Returns true if grace period has NOT been cancelled before its specified end e.g. CB request
        private static bool WaitGracePeriod<T>(T host, bool isForceShutdown) where T : BaseHost
        {
            // On each pass, while the host is still critical or the shutdown is forced, the
            // remaining seconds are pushed and the task sleeps HostGracePeriodDelayInMilliseconds.
            // For example, a 60 s grace time with a 1000 ms delay pushes about 60 countdown
            // updates, from 60 down to 0. The first pass that finds the host not critical ends the
            // wait with false and leaves the state untouched. With a grace time of 0 the loop may
            // not run at all, and success stays true without any criticality check.
            bool success = true;
            DateTime endTime = DateTime.Now.AddSeconds(Settings.GraceTimeBeforeEsxShutdownInSeconds);

            while (DateTime.Now <= endTime)
            {
                if (HostVisitor.HostCriticalCheck.IsCritical((dynamic)host, Settings.HandleNotRespondingUpsAsOnBattery) || isForceShutdown)
                {
                    host.ShutdownTimerInSeconds = Convert.ToInt32((endTime - DateTime.Now).TotalSeconds);
                    IpcServer.PushMessage(CommandType.Update, host);
                    Thread.Sleep(Settings.HostGracePeriodDelayInMilliseconds);
                    continue;
                }
                success = false;
                break;
            }

            if (success)
            {
                host.ShutdownTimerInSeconds = 0;
                host.ShutdownState = new HostShutdownState
                {
                    State = HostShutdownState.ShutdownState.ShutdownAboutToStart
                };
                IpcServer.PushMessage(CommandType.Update, host);
            }

            return success;
        }

        //Returns true if timeout has occured
        private static bool WaitToMeetCondition(Func<bool> function, int maxWaitInSeconds, int loopDelayInMilliseconds = 250)
        {
            // The condition is checked before the deadline, so it runs at least once even with a
            // wait of 0, and a true result always beats a timeout. Example: a 1 s wait with a 250
            // ms delay calls it at about 0, 0.25, 0.5, 0.75 and 1.0 s and then reports a timeout.
            // The real wait can overrun the limit by one delay plus the time the condition itself
            // takes.
            DateTime endTime = DateTime.Now.AddSeconds(maxWaitInSeconds);
            bool timeout = false;

            while (true)
            {
                if (function.Invoke())
                {
                    break;
                }

                if (DateTime.Now > endTime)
                {
                    timeout = true;
                    break;
                }

                Thread.Sleep(loopDelayInMilliseconds);
            }

            return timeout;
        }

        private static bool HasVmAlreadyBeenWaitedFor(ManagedObjectReferenceEx moRef)
        {
            // Reads the VM's instanceUuid attribute; new Guid throws if its text is not a GUID.
            return HasVmAlreadyBeenWaitedFor(new Guid(moRef.Attributes["summary.config.instanceUuid"].ToString()));
        }

        private static bool HasVmAlreadyBeenWaitedFor(Guid vmUuid)
        {
            // Searches every running host shutdown task, this host's included, so a VM waited for
            // by any task in this tier or an earlier one counts.
            return HypnOsTaskManager.HostShutdownTaskDictionary.Any(kvp => kvp.Key.VmsAlreadyWaitedFor.Contains(vmUuid));
        }

        private static bool IsVmShutdownCompleted(ManagedObjectReferenceEx moRef)
        {
            // A VM counts as done unless its power state is present, parses and is poweredOn; a
            // missing attribute, suspended or poweredOff all count as done.
            return !(moRef.Attributes.TryGetValue("runtime.powerState", out object vmPowerStateString) &&
                          Enum.TryParse(vmPowerStateString.ToString(), out VimApi.VirtualMachinePowerState vmPowerState) &&
                          vmPowerState == VimApi.VirtualMachinePowerState.poweredOn);
        }

        /// <summary>
        /// Suspends every running VM that the database places in a tier up to Crash, skipping VMs
        /// flagged IsHypnOS and pausing between VMs. It then waits up to the main-section period
        /// for them to be off. It returns false only when the connection is lost, which makes the
        /// caller try again. A recovered host returns true at once, and so does a pass whose wait
        /// timed out. null is passed for the script map because forceSuspend makes
        /// RunVirtualMachineShutdownAction return before the script branch.
        /// </summary>
        private static bool SuspendRemainingVms(HostSession hostSession, bool isForceShutdown)
        {
            var vms = CopyVirtualMachines(hostSession);
            var vmsToShutdown = FilterVirtualMachinesByTier(vms, EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.Crash).ToList();

            foreach (ManagedObjectReferenceEx vm in vmsToShutdown)
            {
                if (!HostVisitor.HostCriticalCheck.IsCritical(hostSession.Host, Settings.HandleNotRespondingUpsAsOnBattery) && !isForceShutdown)
                {
                    return true;
                }

                if (hostSession.State != BaseSession.BaseSessionState.Connected)
                {
                    LogHandler.Log.Warn("VM suspending could not finish due to connection loss to host.");
                    return false;
                }

                if (vm.IsHypnOS)
                {
                    LogHandler.Log.Debug("HypnOS detected on VM: Skipping suspend");
                    continue;
                }

                if (RunVirtualMachineShutdownAction(hostSession.VimService, vm, null, true))
                {
                    Thread.Sleep(Settings.WaitBetweenVmShutdownInSeconds * 1000);
                }
            }

            _ = WaitToMeetCondition(() =>
            {
                return vmsToShutdown.All(IsVmShutdownCompleted);
            }, Settings.TierMainSectionWaitPeriodInMinutes * 60, 250);

            return true;
        }

        /// <summary>
        /// A member of a vSAN cluster enters with the decommission mode noAction, so vSAN moves no
        /// data. Its request, including the wait for its task, runs under a static lock, so such
        /// hosts enter one at a time across all shutdown tasks, while other hosts enter in
        /// parallel. Returning false, for missing task info or an error state, makes the caller's
        /// WaitToMeetCondition try again.
        /// </summary>
        private static bool EnableMaintenanceMode(HostSession hostSession)
        {
            VimApi.TaskInfo taskInfo;
            if (hostSession.Host.IsMemberOfVsanCluster)
            {
                var spec = new VimApi.HostMaintenanceSpec
                {
                    vsanMode = new VimApi.VsanHostDecommissionMode
                    {
                        objectAction = "noAction"
                    }
                };
                lock (Host.HostMaintenanceModeEnablingFlagLock)
                {
                    taskInfo = RunEnterMaintenanceModeTask(hostSession, spec);
                }
            }
            else
            {
                taskInfo = RunEnterMaintenanceModeTask(hostSession, null);
            }

            if (taskInfo == null)
            {
                LogHandler.Log.Error($"EnterMaintenanceMode task for host '{hostSession.Host.Name}': failed to monitor task");
                return false;
            }

            if (taskInfo.state == VimApi.TaskInfoState.error)
            {
                LogHandler.Log.Error($"EnterMaintenanceMode task for host '{hostSession.Host.Name}': completed with error ({taskInfo.error.localizedMessage})");
                return false;
            }

            LogHandler.Log.Info($"EnterMaintenanceMode task for host '{hostSession.Host.Name}': completed successfully");
            return true;
        }

        /// <summary>
        /// In a direct ESXi session the host's own managed object has the fixed value ha-host, so
        /// no lookup is needed. The request is sent with a 30-second timeout, and its task is then
        /// polled until it ends.
        /// </summary>
        private static VimApi.TaskInfo RunEnterMaintenanceModeTask(HostSession hostSession, VimApi.HostMaintenanceSpec spec)
        {
            VimApi.ManagedObjectReference hostMoRef = new VimApi.ManagedObjectReference
            {
                type = "HostSystem",
                Value = "ha-host"
            };

            LogHandler.Log.Debug($"Sending command to enter maintenance mode to host '{hostSession.Host.Name}'");
            VimApi.ManagedObjectReference taskRef = hostSession.VimService.EnterMaintenanceMode_Task(hostMoRef, 30, false, false, spec);
            LogHandler.Log.Debug($"Enter maintenance mode command sent to '{hostSession.Host.Name}'");

            return MonitorTask(taskRef, hostSession);
        }

        /// <summary>
        /// Polls the task's info once a second until its state is success or error, with no overall
        /// limit, so a queued or running task keeps it looping. It returns null as soon as the
        /// property collector returns no info, and the caller treats that as a failed attempt.
        /// </summary>
        private static VimApi.TaskInfo MonitorTask(VimApi.ManagedObjectReference taskMoRef, HostSession hostSession)
        {
            VimApi.PropertySpec propSpec = new VimApi.PropertySpec
            {
                all = false,
                type = "Task",
                pathSet = new string[] { "info" }
            };

            VimApi.ObjectSpec objSpec = new VimApi.ObjectSpec
            {
                obj = taskMoRef
            };

            VimApi.PropertyFilterSpec filterSpec = new VimApi.PropertyFilterSpec
            {
                objectSet = new VimApi.ObjectSpec[] { objSpec },
                propSet = new VimApi.PropertySpec[] { propSpec }
            };

            while (true)
            {
                VimApi.ObjectContent[] objContents = hostSession.VimService.RetrieveProperties(hostSession.ServiceContent.propertyCollector, new VimApi.PropertyFilterSpec[] { filterSpec });
                if (objContents == null || objContents.Length == 0 || objContents[0].propSet == null || objContents[0].propSet.Length == 0 || objContents[0].propSet[0].val == null)
                {
                    return null;
                }

                VimApi.TaskInfo taskInfo = (VimApi.TaskInfo)objContents[0].propSet[0].val;
                LogHandler.Log.Debug($"Checking state of EnterMaintenanceMode task for host '{hostSession.Host.Name}': current state is '{taskInfo.state}'");
                if ((taskInfo.state == VimApi.TaskInfoState.success) || (taskInfo.state == VimApi.TaskInfoState.error))
                {
                    return taskInfo;
                }

                Thread.Sleep(1 * 1000);
            }
        }

        /// <summary>
        /// Sends the power-off request for the host's own object with force set to true, which in
        /// the vSphere API shuts a host down even when it is not in maintenance mode. The returned
        /// task is not watched; HostShutdownTask waits for the session to drop instead.
        /// </summary>
        private static void HostShutdown(HostSession hostSession)
        {
            VimApi.ManagedObjectReference hostMoRef = new VimApi.ManagedObjectReference
            {
                type = "HostSystem",
                Value = "ha-host"
            };

            LogHandler.Log.Debug($"Sending shutdown host command to '{hostSession.Host.Name}'");
            hostSession.VimService.ShutdownHost_Task(hostMoRef, true);
            LogHandler.Log.Debug($"Shutdown host command to '{hostSession.Host.Name}' sent");
        }

        /// <summary>
        /// Keeps one host's session logged in until the token is cancelled. It takes the session
        /// from SessionStore, subscribes the state, VM property and VM removal handlers, and calls
        /// EnsureLogin with a two-minute limit every EsxHostTaskDelayInMilliseconds. The login
        /// callback writes the CPU package count to the database and creates the session's property
        /// filters. On cancellation it unsubscribes the state handler and logs out. After an
        /// exception it waits one delay and starts a new HostTask with firstRun false, so the
        /// restart leaves IsShuttingDown and IsShutdownCompleted as they are.
        /// </summary>
        public static void HostTask(Host host, CancellationToken cancellationToken, bool firstRun = true)
        {
            try
            {
                LogHandler.Log.Debug($"Host task for '{host.InternetProtocolAddress}' started");

                if (firstRun)
                {
                    host.IsShuttingDown = false;
                    host.IsShutdownCompleted = false;
                }

                HostSession hostSession = new HostSession(host, true);
                // GetOrAddSession may return a session that is already stored for this host, and
                // every call below uses the returned one.
                hostSession = SessionStore.GetOrAddSession(hostSession) as HostSession;
                hostSession.BaseSessionStateChangedEvent += HostSession_BaseSessionStateChangedEvent;
                hostSession.VirtualMachinePropertiesChangedEvent += HostSession_VirtualMachinePropertiesChangedEvent;
                hostSession.VirtualMachineRemovedEvent += HostSession_VirtualMachineRemovedEvent;

                while (!cancellationToken.IsCancellationRequested)
                {
                    hostSession.EnsureLogin((userSession) =>
                    {
                        host.NumCpuPackages = UpdateHostSocketsInDatabase(host, hostSession);
                        hostSession.CreateFilters();
                    }, 2 * 60 * 1000);

                    Thread.Sleep(Settings.EsxHostTaskDelayInMilliseconds);
                }

                hostSession.BaseSessionStateChangedEvent -= HostSession_BaseSessionStateChangedEvent;
                hostSession.Logout();
                LogHandler.Log.Debug($"Host task for '{host.InternetProtocolAddress}' ended");
            }
            catch (Exception ex)
            {
                LogHandler.Log.Error(ex);
                Thread.Sleep(Settings.EsxHostTaskDelayInMilliseconds);
                _ = Task.Factory.StartNew(() => HostTask(host, cancellationToken, false), cancellationToken);
            }
        }

        /// <summary>
        /// Keeps the database in step with a VM's name and tier. The VM is found in the session by
        /// MoRef value and identified in the database by instance UUID. An unknown VM is inserted
        /// with tier Middle. For a known VM, the stored tier is copied into its ShutdownTier
        /// attribute and the vSphere name into the database. Example: a VM renamed from old to new
        /// in vSphere is saved as new and pushed with its stored tier. The database is saved only
        /// for an insert or a rename, while either kind of change pushes a VirtualMachine over IPC.
        /// </summary>
        private static void HostSession_VirtualMachinePropertiesChangedEvent(object sender, MoRefPropertiesChangedEventArgs e)
        {
            //Only changes of name and summary.config.instanceUuid are relevant here
            if (e.PropertyChanges.All(i => i.name.ToString() != "name" && i.name.ToString() != "summary.config.instanceUuid"))
            {
                return;
            }

            //MoRef unique under the same vSphere instance without version control
            
            var hostSession = (HostSession)sender;
            ManagedObjectReferenceEx vm = hostSession.VirtualMachines.SingleOrDefault(i => i.MoRef.Value == e.MoRef.Value);
            string vmInstanceUuidString = vm?.Attributes["summary.config.instanceUuid"]?.ToString();
            if (string.IsNullOrWhiteSpace(vmInstanceUuidString))
            {
                LogHandler.Log.Warn($"Missing 'instanceUuid' for VM ({string.Join(", ", vm?.Attributes.Select(x => $"{x.Key}: {x.Value?.ToString()}") ?? Enumerable.Empty<string>())}). Changes to the VM will not be saved or propagated to the UI. This might be due to the VM being (re)added in which case it will normally be resolved. Otherwise this leads to the VM not being considered in a shutdown scenario");
                return;
            }

            bool databaseChange = false;
            bool uiRefreshChange = false;

            //Read previous tier from attribute if set- if not: initialize it with the value of the null object object and set it below
            string vmShutdownTierString = vm?.Attributes["ShutdownTier"].ToString();
            // An unparsable value leaves currentTier at the enum's default, which then differs
            // from any other stored tier and is corrected below.
            _ = Enum.TryParse(vmShutdownTierString, out ShutdownTier currentTier);

            using (HypnOsContext dbContext = new HypnOsContext())
            {
                VirtualMachine dbVm = dbContext.VirtualMachines.SingleOrDefault(i => i.Uuid == new Guid(vm.Attributes["summary.config.instanceUuid"].ToString()));//DB doesn't need MoRef (currently) so true Uuid
                if (dbVm == null)
                {
                    LogHandler.Log.Info($"New virtual machine detected. ({string.Join(", ", vm.Attributes.Select(x => $"{x.Key}: {x.Value?.ToString()}"))})");
                    //Create entry with default values and save new tier
                    dbContext.VirtualMachines.Add(new VirtualMachine
                    {
                        Name = vm.Attributes["name"].ToString(),
                        Uuid = new Guid(vm.Attributes["summary.config.instanceUuid"].ToString()),
                        ShutdownTier = EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.Middle
                    });
                    currentTier = EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.Middle;

                    databaseChange = true;
                }
                else
                {
                    if (dbVm.ShutdownTier != currentTier)
                    {
                        currentTier = dbVm.ShutdownTier;
                        vm.Attributes["ShutdownTier"] = dbVm.ShutdownTier;//Message into memory to display updated tier
                        uiRefreshChange = true;
                    }

                    if (dbVm.Name != vm.Attributes["name"].ToString())
                    {
                        LogHandler.Log.Info($"Virtual machine name change detected. ({string.Join(", ", vm.Attributes.Select(x => $"{x.Key}: {x.Value?.ToString()}"))})");
                        //Update name of VM in DB
                        dbVm.Name = vm.Attributes["name"].ToString();
                        databaseChange = true;
                    }
                }

                if (databaseChange)
                {
                    _ = dbContext.SaveChanges();
                }

                if (databaseChange || uiRefreshChange)
                {
                    IpcServer.PushMessage(CommandType.Update, new VirtualMachine
                    {
                        Uuid = new Guid(vm.Attributes["summary.config.instanceUuid"].ToString()),
                        Name = vm.Attributes["name"].ToString(),
                        ShutdownTier = currentTier
                    });
                }
            }
        }

        /// <summary>
        /// Acts only when the underlying host state changed, not on every session event. The host
        /// is pushed to the UI on each such change, but mails go out only for Connected and
        /// ConnectionFailure.
        /// </summary>
        private static void HostSession_BaseSessionStateChangedEvent(object sender, BaseSession.BaseSessionStateChangedEventArgs e)
        {
            if (!e.HasUnderlyingObjectStateChanged)
            {
                return;
            }

            Host host = ((HostSession)sender).Host;
            LogHandler.Log.Debug($"Host '{host.InternetProtocolAddress}' state is now '{host.State}'");
            IpcServer.PushMessage(CommandType.Update, host);

            switch (host.State)
            {
                case Host.HostState.Connected:
                    MailBuffer.Add(new MailBuffer.Item(MailDefinitionFactory.MailEvent.HostOnline, host));
                    break;
                case Host.HostState.ConnectionFailure:
                    MailBuffer.Add(new MailBuffer.Item(MailDefinitionFactory.MailEvent.HostConnectionFailure, host));
                    break;
            }
        }

        /// <summary>
        /// Only logs the name the removed VM had. Its database row and tier stay, so a VM that
        /// comes back with the same instance UUID keeps its tier.
        /// </summary>
        private static void HostSession_VirtualMachineRemovedEvent(object sender, MoRefEventArgs e)
        {
            LogHandler.Log.Info($"MoRef '{e.MoRef.Value}' removed from vSphere inventory");

            //Find entry by MoRef value
            ManagedObjectReferenceEx vm = ((HostSession)sender).VirtualMachines.SingleOrDefault(i => i.MoRef.Value == e.MoRef.Value);

            if (vm == null)
            {
                return;
            }
            LogHandler.Log.Info($"The virtual machine with the managed object reference '{e.MoRef.Value}' had the name '{vm.Attributes["name"]?.ToString()}'");
        }

        /// <summary>
        /// Counts the CPU packages the session reports, writes the count to the host's database row
        /// and returns it, so the caller can set it on the in-memory host as well.
        /// </summary>
        private static int UpdateHostSocketsInDatabase(Host host, HostSession hostSession)
        {
            var hostCpuPackages = hostSession.CpuPkgs;

            using (HypnOsContext dbContext = new HypnOsContext())
            {
                Host dbHost = dbContext.Hosts.SingleOrDefault(i => i.HostId == host.HostId);
                dbHost.NumCpuPackages = hostCpuPackages.Length;
                _ = dbContext.SaveChanges();
            }

            return hostCpuPackages.Length;
        }

        /// <summary>
        /// The same loop as HostTask, for a vCenter: a shared session from SessionStore, a state
        /// handler, and EnsureLogin with a two-minute limit every
        /// VirtualCenterTaskDelayInMilliseconds. Property filters are created in the login
        /// callback, and an exception leads to a restart on a new task.
        /// </summary>
        public static void VirtualCenterTask(VirtualCenter virtualCenter, CancellationToken cancellationToken, bool firstRun = true)
        {
            try
            {
                LogHandler.Log.Debug($"VirtualCenter task for '{virtualCenter.InternetProtocolAddress}' started");

                VirtualCenterSession vCenterSession = new VirtualCenterSession(virtualCenter, true);
                vCenterSession = SessionStore.GetOrAddSession(vCenterSession) as VirtualCenterSession;
                vCenterSession.BaseSessionStateChangedEvent += VirtualCenterSession_BaseSessionStateChangedEvent;

                while (!cancellationToken.IsCancellationRequested)
                {
                    vCenterSession.EnsureLogin((userSession) =>
                    {
                        vCenterSession.CreateFilters();
                    }, 2 * 60 * 1000);

                    Thread.Sleep(Settings.VirtualCenterTaskDelayInMilliseconds);
                }

                vCenterSession.BaseSessionStateChangedEvent -= VirtualCenterSession_BaseSessionStateChangedEvent;
                vCenterSession.Logout();
                LogHandler.Log.Debug($"VirtualCenter task for '{virtualCenter.InternetProtocolAddress}' ended");
            }
            catch (Exception ex)
            {
                LogHandler.Log.Error(ex);
                Thread.Sleep(Settings.VirtualCenterTaskDelayInMilliseconds);
                _ = Task.Factory.StartNew(() => VirtualCenterTask(virtualCenter, cancellationToken, false), cancellationToken);
            }
        }

        /// <summary>
        /// Works like the host handler: it pushes the vCenter on each underlying state change and
        /// mails only for Connected and ConnectionFailure.
        /// </summary>
        private static void VirtualCenterSession_BaseSessionStateChangedEvent(object sender, BaseSession.BaseSessionStateChangedEventArgs e)
        {
            if (!e.HasUnderlyingObjectStateChanged)
            {
                return;
            }

            VirtualCenter vc = ((VirtualCenterSession)sender).Vc;
            LogHandler.Log.Debug($"VirtualCenter '{vc.InternetProtocolAddress}' state is now '{vc.State}'");
            IpcServer.PushMessage(CommandType.Update, vc);

            switch (vc.State)
            {
                case VirtualCenter.VirtualCenterState.Connected:
                    MailBuffer.Add(new MailBuffer.Item(MailDefinitionFactory.MailEvent.VcOnline, vc));
                    break;
                case VirtualCenter.VirtualCenterState.ConnectionFailure:
                    MailBuffer.Add(new MailBuffer.Item(MailDefinitionFactory.MailEvent.VcConnectionFailure, vc));
                    break;
            }
        }
        #endregion

        #region Service

        public Pendulum()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        private static void Main(string[] args)
        {
            // Run interactively, the service starts in-process, runs until a key is pressed and
            // then stops; otherwise ServiceBase.Run hands it to the service control manager.
            Pendulum service = new Pendulum();
            if (Environment.UserInteractive)
            {
                service.OnStart(args);
                Console.ReadKey();
                service.OnStop();
            }
            else
            {
                Run(service);
            }
        }

        /// <summary>
        /// Logging is set up first, and the database is migrated before anything reads it. An empty
        /// manufacturer table is seeded with two rows of three SNMP OIDs each, and an empty
        /// settings table with a default row. Then the mode, licence and settings are loaded, and
        /// tasks are created for every stored host, vCenter and UPS.
        /// </summary>
        protected sealed override void OnStart(string[] args)
        {
            LogHandler.Initialize("log.config");
            LogHandler.Log.Debug("Service start");

            //Update database
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                dbContext.Database.Migrate();
                if (!dbContext.UpsManufacturers.Any())
                {
                    dbContext.UpsManufacturers.Add(new UpsManufacturer
                    {
                        Name = "Default",
                        OidBatteryCapacity = ".1.3.6.1.2.1.33.1.2.4.0",
                        OidName = ".1.3.6.1.2.1.33.1.1.5.0",
                        OidTimeOnBattery = ".1.3.6.1.2.1.33.1.2.2.0"
                    });
                    dbContext.UpsManufacturers.Add(new UpsManufacturer
                    {
                        Name = "APC",
                        OidBatteryCapacity = ".1.3.6.1.4.1.318.1.1.1.2.2.1.0",
                        OidName = ".1.3.6.1.2.1.1.5.0",
                        OidTimeOnBattery = ".1.3.6.1.4.1.318.1.1.1.2.1.2.0"
                    });
                    _ = dbContext.SaveChanges();
                }

                if (!dbContext.Settings.Any())
                {
                    new Settings().AddOrUpdate();
                }
            }

            DbPendulum = EmergencyShutdown.Shared.MVVM.Models.Pendulum.FromDatabase();
            License = License.FromDatabase();

            Settings.GetValuesFromDatabase();

            //Startup tasks
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                // Hosts carry their UPS assignments. UPS units carry their host and physical host
                // assignments, which ConsiderToStartShutdownTask matches, and their manufacturer,
                // whose OIDs UpsTask polls.
                foreach (Host i in dbContext.Hosts.AsNoTracking().Include(i => i.UpsHosts))
                {
                    HypnOsTaskManager.CreateTask(i);
                }

                foreach (VirtualCenter i in dbContext.VirtualCenters.AsNoTracking())
                {
                    HypnOsTaskManager.CreateTask(i);
                }

                foreach (Ups i in dbContext.Upses.AsNoTracking().Include(i => i.UpsPhysicalHosts).Include(i => i.UpsHosts).Include(i => i.UpsManufacturer))
                {
                    HypnOsTaskManager.CreateTask(i);
                }
            }

            _ = Task.Factory.StartNew(LicenseTask, TaskCreationOptions.LongRunning).ContinueWith(t => HypnOsTaskManager.HandleTaskException(t));
            _ = Task.Factory.StartNew(MonitoringTask, TaskCreationOptions.LongRunning).ContinueWith(t => HypnOsTaskManager.HandleTaskException(t));

            List<PhysicalHost> physicalHosts;
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                physicalHosts = new List<PhysicalHost>(dbContext.PhysicalHosts.AsNoTracking().Include(i => i.UpsPhysicalHosts));
            }
            // Physical hosts get no task here; their flags are reset on the loaded copies and
            // pushed, so the UI shows none of them as shutting down after a start.
            foreach (PhysicalHost physicalHost in physicalHosts)
            {
                physicalHost.IsShutdownCompleted = false;
                physicalHost.IsShuttingDown = false;
                IpcServer.PushMessage(CommandType.Update, physicalHost);
            }

            //Restore Scripts with LastRunState 1 (= Executing) to 0 (= None)
            List<Script> scripts;
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                scripts = new List<Script>(dbContext.Scripts.AsNoTracking().Include(i => i.PhysicalHost).Include(i => i.VirtualMachine)
                    .Where(s => s.LastRunState == Script.ScriptRunState.Executing));
            }
            // ScriptExecutionTaskAsync refuses a script whose stored state is Executing; this
            // reset is made on the loaded copies and pushed over IPC.
            foreach (Script script in scripts)
            {
                script.LastRunState = Script.ScriptRunState.None;
                IpcServer.PushMessage(CommandType.Update, script);
            }

            _ = Task.Factory.StartNew(MailingTask, TaskCreationOptions.LongRunning).ContinueWith(HypnOsTaskManager.HandleTaskException);
        }

        /// <summary>
        /// Removes every vCenter task and then every host task through HypnOsTaskManager.
        /// </summary>
        protected sealed override void OnStop()
        {
            LogHandler.Log.Debug("Service stop");

            foreach (KeyValuePair<VirtualCenter, TaskWithCancellationTokenSource> t in HypnOsTaskManager.VirtualCenterTaskDictionary)
            {
                HypnOsTaskManager.RemoveTask(t.Key);
            }

            foreach (KeyValuePair<Host, TaskWithCancellationTokenSource> t in HypnOsTaskManager.HostTaskDictionary)
            {
                HypnOsTaskManager.RemoveTask(t.Key);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ServiceName = "hypnOS";
        }
        #endregion

        /// <summary>
        /// The physical host counterpart of HostShutdownTask, with the same reload, licence check
        /// and grace period. It queues no mails of its own, uses no vSphere session and never
        /// retries. Each of the First, Middle and Last tiers runs the host's scripts of that tier,
        /// and a tier that finds the host recovered ends the task. The crash tier follows in any
        /// mode. finally passes no mail events to EndShutdownTask, so only flags, state and IPC
        /// change, then cancels and awaits every started script task and removes the task from
        /// HypnOsTaskManager.
        /// </summary>
        public static void PhysicalHostShutdownTask(PhysicalHost physicalHost, CancellationToken cancellationToken, bool isForceShutdown = false)
        {
            LogHandler.Log.Debug($"Shutdown task for physical host '{physicalHost.Name}' started");
            bool prematureShutdownTaskCancellation = true;

            List<TaskWithCancellationTokenSource> scriptTasks = new List<TaskWithCancellationTokenSource>();

            try
            {
                DbPendulum = EmergencyShutdown.Shared.MVVM.Models.Pendulum.FromDatabase();
                License = License.FromDatabase();
                if (License == null || License.State == License.LicenseState.Expired)
                {
                    return;
                }

                Settings.GetValuesFromDatabase();

                if (!WaitGracePeriod(physicalHost, isForceShutdown))
                {
                    return;
                }

                bool programIsActive = DbPendulum.Mode == EmergencyShutdown.Shared.MVVM.Models.Pendulum.PendulumMode.Active;

                LogHandler.Log.Info($"Physical host '{physicalHost.Name}': grace period ellapsed; " + (programIsActive ? "starting shutdown" : "skipping shutdown (debug mode)"));
                if (programIsActive)
                {
                    //Scripts
                    List<ShutdownTier> tiers = new List<ShutdownTier> { EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.First, EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.Middle, EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.Last };

                    foreach (ShutdownTier tier in tiers)
                    {
                        ShutdownTierResponse response = ShutdownPhysicalHostTier(physicalHost, isForceShutdown, tier, scriptTasks);
                        if (response.IsShutdownCanceled)
                        {
                            return;
                        }
                    }
                }

                //Set crash tier state before ending shutdown task (e.g. Wait for other tasks to sync up)
                HandlePhysicalHostCrashTier(physicalHost, isForceShutdown, scriptTasks, programIsActive);

                prematureShutdownTaskCancellation = false;
                return;
            }
            catch (Exception ex)
            {
                LogHandler.Log.Error(ex);
                return;
            }
            finally
            {
                EndShutdownTask(physicalHost, null, null, prematureShutdownTaskCancellation);
                foreach (TaskWithCancellationTokenSource scriptTask in scriptTasks)
                {
                    scriptTask.CancellationTokenSource.Cancel();
                }
                Task.WhenAll(scriptTasks.Select(s => s.Task)).GetAwaiter().GetResult();
                HypnOsTaskManager.RemovePhysicalHostScriptTask(physicalHost);
            }
        }

        /// <summary>
        /// Starts all given scripts at once and checks before each start whether the host has
        /// recovered. On recovery, the tasks started so far go to scriptTasks for cancellation and
        /// null is returned. Otherwise the tasks are registered and the call blocks on all of them,
        /// each wrapped with the pre-section timeout. It returns the time taken just after the last
        /// start. Example: with a 5-minute pre-section and scripts done after 2 minutes, the
        /// caller's sync then waits at most about 3 minutes.
        /// </summary>
        private static DateTime? ExecuteScripts(List<Script> scripts, PhysicalHost physicalHost, bool isForceShutdown, List<TaskWithCancellationTokenSource> scriptTasks)
        {
            Dictionary<Script, TaskWithCancellationTokenSource> physicalHostTasks = new Dictionary<Script, TaskWithCancellationTokenSource>();

            foreach (Script script in scripts)
            {
                if (ShouldRecover(physicalHost, isForceShutdown))
                {
                    scriptTasks.AddRange(physicalHostTasks.Values);
                    return null;
                }

                CancellationTokenSource cts = new CancellationTokenSource();
                Task task = ScriptExecutionTaskAsync(script, cts.Token);
                physicalHostTasks[script] = new TaskWithCancellationTokenSource { Task = task, CancellationTokenSource = cts };
            }

            scriptTasks.AddRange(physicalHostTasks.Values);
            DateTime startTime = DateTime.Now;
            int tierPreSectionTimeoutInSeconds = Settings.TierPreSectionWaitPeriodInMinutes * 60;
            Task.WhenAll(physicalHostTasks.Select(kvp => Utils.WrapScriptTaskWithTimeout(kvp.Key, kvp.Value.Task, tierPreSectionTimeoutInSeconds))).GetAwaiter().GetResult();
            return startTime;
        }

        /// <summary>
        /// In Active mode the state is set to Crash pre-section Running, and with tier waiting on
        /// the task waits up to the main-section period for the others before pushing the state. It
        /// then runs the crash-tier scripts. Their result is ignored, so a recovery at this point
        /// does not stop the task from finishing. In every mode the state then ends at Crash, main
        /// section, Finished.
        /// </summary>
        private static void HandlePhysicalHostCrashTier(PhysicalHost physicalHost, bool isForceShutdown, List<TaskWithCancellationTokenSource> scriptTasks, bool programIsActive)
        {
            if (programIsActive)
            {
                physicalHost.ShutdownState = new HostShutdownState
                {
                    State = HostShutdownState.ShutdownState.TierShutdown,
                    Tier = EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.Crash,
                    TierSection = HostShutdownState.ShutdownTierSection.Pre,
                    TierSectionState = HostShutdownState.ShutdownTierSectionState.Running
                };

                if (Settings.WaitForTiersOnShutdown)
                {
                    WaitForTierSectionSync(physicalHost, Settings.TierMainSectionWaitPeriodInMinutes * 60);
                }

                IpcServer.PushMessage(CommandType.Update, physicalHost);

                List<Script> crashTierScripts = physicalHost.Scripts.Where(s => s.ShutdownTier == EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.Crash).ToList();
                _ = ExecuteScripts(crashTierScripts, physicalHost, isForceShutdown, scriptTasks);
            }

            physicalHost.ShutdownState.State = HostShutdownState.ShutdownState.TierShutdown;
            physicalHost.ShutdownState.Tier = EmergencyShutdown.Shared.MVVM.Utils.ShutdownTier.Crash;
            physicalHost.ShutdownState.TierSection = HostShutdownState.ShutdownTierSection.Main;
            physicalHost.ShutdownState.TierSectionState = HostShutdownState.ShutdownTierSectionState.Finished;
            IpcServer.PushMessage(CommandType.Update, physicalHost);
        }

        /// <summary>
        /// True when the host is no longer critical and the shutdown is not forced; a forced
        /// shutdown never recovers through this check.
        /// </summary>
        private static bool ShouldRecover(PhysicalHost physicalHost, bool isForceShutdown)
        {
            return !HostVisitor.HostCriticalCheck.IsCritical(physicalHost, Settings.HandleNotRespondingUpsAsOnBattery) && !isForceShutdown;
        }

        /// <summary>
        /// A physical host does its work in the pre-section: it publishes Pre Running, runs the
        /// tier's scripts and cancels the tier if the host recovered meanwhile. With tier waiting
        /// on, it then waits for the rest of the pre-section period, counted from when all scripts
        /// were started. It next publishes the main section as Finished at once and waits up to the
        /// whole main-section period. A default response means go on.
        /// </summary>
        private static ShutdownTierResponse ShutdownPhysicalHostTier(PhysicalHost physicalHost, bool isForceShutdown, ShutdownTier tier, List<TaskWithCancellationTokenSource> scriptTasks)
        {
            List<Script> tierScripts = physicalHost.Scripts.Where(s => s.ShutdownTier == tier).ToList();
            physicalHost.ShutdownState = new HostShutdownState
            {
                State = HostShutdownState.ShutdownState.TierShutdown,
                Tier = tier,
                TierSection = HostShutdownState.ShutdownTierSection.Pre,
                TierSectionState = HostShutdownState.ShutdownTierSectionState.Running
            };
            IpcServer.PushMessage(CommandType.Update, physicalHost);

            DateTime? startTimeOfTierScripts = ExecuteScripts(tierScripts, physicalHost, isForceShutdown, scriptTasks);
            if (startTimeOfTierScripts == null || ShouldRecover(physicalHost, isForceShutdown))
            {
                return new ShutdownTierResponse(isShutdownCanceled: true);
            }

            physicalHost.ShutdownState.TierSectionState = HostShutdownState.ShutdownTierSectionState.Finished;

            if (Settings.WaitForTiersOnShutdown)
            {
                // Example: a 10-minute pre-section whose scripts were started 7 minutes ago leaves
                // 180 s. Past 10 minutes the wait is floored at 0 and the condition is checked
                // once.
                double waitTime = (startTimeOfTierScripts.Value.AddMinutes(Settings.TierPreSectionWaitPeriodInMinutes) - DateTime.Now).TotalSeconds;
                WaitForTierSectionSync(physicalHost, Convert.ToInt32(Math.Floor(waitTime > 0 ? waitTime : 0)));
            }

            physicalHost.ShutdownState.TierSection = HostShutdownState.ShutdownTierSection.Main;
            physicalHost.ShutdownState.TierSectionState = HostShutdownState.ShutdownTierSectionState.Finished;
            IpcServer.PushMessage(CommandType.Update, physicalHost);

            if (Settings.WaitForTiersOnShutdown)
            {
                WaitForTierSectionSync(physicalHost, Settings.TierMainSectionWaitPeriodInMinutes * 60);
            }

            return new ShutdownTierResponse();
        }

        /// <summary>
        /// Blocks until every host and physical host shutdown task reports a state at or past this
        /// host's current state, or until waitTimeInSeconds pass; a timeout only changes the log
        /// line. In a pre-section it returns at once when no physical host in shutdown has scripts
        /// in this tier, because then no task has work in that section. Example: at Middle Pre,
        /// with scripts only in First, hosts move straight on to the main section.
        /// </summary>
        private static void WaitForTierSectionSync(BaseHost host, int waitTimeInSeconds)
        {
            string tier = host.ShutdownState.Tier.ToString();
            LogHandler.Log.Debug($"{host.GetType().Name} '{host.Name}' waiting for tier '{tier}' " + host.ShutdownState.TierSection.ToString() + " section sync ...");
            string timeout = WaitToMeetCondition(() =>
            {
                bool lastTierSectionScriptNeedsToRun = HypnOsTaskManager.PhysicalHostShutdownTaskDictionary.Any(kvp => kvp.Key.Scripts.Any(script => script.ShutdownTier == host.ShutdownState.Tier));
                if ((host.ShutdownState.TierSection == HostShutdownState.ShutdownTierSection.Pre) && !lastTierSectionScriptNeedsToRun)
                {
                    return true;
                }

                return HypnOsTaskManager.HostShutdownTaskDictionary.All(kvp => kvp.Key.ShutdownState.IsLaterOrSame(host.ShutdownState)) &&
                    HypnOsTaskManager.PhysicalHostShutdownTaskDictionary.All(kvp => kvp.Key.ShutdownState.IsLaterOrSame(host.ShutdownState));
            }, waitTimeInSeconds, 250) ? "hit timeout" : "done";

            LogHandler.Log.Info($"{host.GetType().Name} '{host.Name}' tier '{tier}' " + host.ShutdownState.TierSection.ToString() + $" section synchronization: {timeout} ");
        }

        /// <summary>
        /// Under ScriptExecutionFlagLock the script is reread from the database. The call gives up
        /// if the script is missing or its stored state is Executing; otherwise the in-memory
        /// script is marked Executing. The lock covers only this check, because C# does not allow
        /// await inside a lock. The script then runs through Script.RunAsync with the token and the
        /// log handlers, and EvaluateResult sets the outcome. Any exception sets Failure and pushes
        /// the script.
        /// </summary>
        public static async Task ScriptExecutionTaskAsync(Script script, CancellationToken cancellationToken)
        {
            lock (script.ScriptExecutionFlagLock)
            {
                Script dbScript;
                using (HypnOsContext dbContext = new HypnOsContext())
                {
                    dbScript = dbContext.Scripts.AsNoTracking().Include(i => i.PhysicalHost).SingleOrDefault(s => s.ScriptId == script.ScriptId);
                }
                if (dbScript == null)
                {
                    LogHandler.Log.Error($"Failed to find script in database '{script.Descriptor}'");
                    return;
                }
                if (dbScript.LastRunState == Script.ScriptRunState.Executing)
                {
                    LogHandler.Log.Info($"Execution of script '{script.Descriptor}' cancelled: already running");
                    return;
                }

                script.LastRunState = Script.ScriptRunState.Executing;
            }

            try
            {
                // IsTimeout is cleared before the run, because EvaluateResult counts a set
                // IsTimeout as a failure even when the script completed.
                script.IsTimeout = false;
                script.LastRun = DateTime.Now;
                IpcServer.PushMessage(CommandType.Update, script);

                Action<object, System.Management.Automation.DataAddedEventArgs> verboseDataHandler = Script.GenerateVerboseDataHandler(script.Descriptor);
                Action<object, System.Management.Automation.DataAddedEventArgs> errorDataHandler = Script.GenerateErrorDataHandler(script.Descriptor);
                Task<ScriptResult> scriptTask = Script.RunAsync(script.ScriptPath, cancellationToken, errorDataHandler, verboseDataHandler);

                LogHandler.Log.Debug($"Execution task for script '{script.Descriptor}' started");
                ScriptResult result = await scriptTask;

                EvaluateResult(script, result);
            }
            catch (Exception ex)
            {
                lock (script.ScriptExecutionFlagLock)
                {
                    script.LastRunState = Script.ScriptRunState.Failure;
                }
                IpcServer.PushMessage(CommandType.Update, script);
                LogHandler.Log.Error($"Script '{script.Descriptor}': Unexpected error during script execution: {ex}");
            }
        }

        /// <summary>
        /// Success needs both a Completed invocation state and no timeout flag; Stopped, Failed or
        /// a timed-out run become Failure. The output objects are joined with newlines for the log,
        /// and a null output gives an empty string.
        /// </summary>
        private static void EvaluateResult(Script script, ScriptResult result)
        {
            lock (script.ScriptExecutionFlagLock)
            {
                script.LastRunState = result.PsInvocationState == System.Management.Automation.PSInvocationState.Completed && !script.IsTimeout
                    ? Script.ScriptRunState.Success
                    : Script.ScriptRunState.Failure;
            }
            string output = string.Join(Environment.NewLine, result.Output?.Select(o => o?.ToString()) ?? Enumerable.Empty<string>());
            LogHandler.Log.Info($"Script '{script.Descriptor}' finished with state '{result.PsInvocationState}' ({script.LastRunState}), output: {output}");
            IpcServer.PushMessage(CommandType.Update, script);
        }

        /// <summary>
        /// Polls one UPS by SNMP v1 every UpsTaskDelayInMilliseconds, reading the manufacturer's
        /// time-on-battery and battery-capacity OIDs. The first value sets the state; for example,
        /// TimeTicks of 0 give Online and 1500 ms give OnBattery. No response at all gives
        /// ConnectionFailure. The last capacity is kept when the device sends none. After an
        /// exception the task waits one delay and restarts with firstRun false.
        /// </summary>
        public static void UpsTask(Ups ups, CancellationToken cancellationToken, bool firstRun = true)
        {
            try
            {
                LogHandler.Log.Debug($"UPS task for '{ups.InternetProtocolAddress}' started");

                ups.UpsStateChangedEvent += Ups_UpsStateChangedEvent;
                ups.UpsBatteryCapacityChangedEvent += Ups_UpsBatteryCapacityChangedEvent;

                while (!cancellationToken.IsCancellationRequested)
                {
                    // A new client is created on each pass with the UPS's current address and
                    // community.
                    SimpleSnmp snmpClient = new SimpleSnmp(ups.InternetProtocolAddress, ups.SnmpCommunity);
                    Dictionary<Oid, AsnType> result = snmpClient.Get(SnmpVersion.Ver1, new string[] { ups.UpsManufacturer.OidTimeOnBattery, ups.UpsManufacturer.OidBatteryCapacity });
                    if (result != null)
                    {
                        KeyValuePair<Oid, AsnType>[] resultItems = result.ToArray();

                        //Return value for TimeOnBattery:      == 0 <- on Mains ... > 0 <- on Battery
                        long upsOnBatterySince = resultItems[0].Value.GetType() == typeof(TimeTicks) ? ((TimeTicks)resultItems[0].Value).Milliseconds : (int)(resultItems[0].Value as Integer32);
                        ups.State = upsOnBatterySince > 0 ? Ups.UpsState.OnBattery : Ups.UpsState.Online;

                        //Return value for BatteryCapacity:    No battery detected? -> null ...  : -> string
                        if (resultItems[1].Value != null)
                        {
                            ups.BatteryCapacityInPercent = resultItems[1].Value.ToString();
                        }

                    }
                    else
                    {
                        ups.State = Ups.UpsState.ConnectionFailure;
                    }

                    Thread.Sleep(Settings.UpsTaskDelayInMilliseconds);
                }
                LogHandler.Log.Debug($"UPS task for '{ups.InternetProtocolAddress}' ended");
            }
            catch (Exception ex)
            {
                LogHandler.Log.Error(ex);
                Thread.Sleep(Settings.UpsTaskDelayInMilliseconds);
                _ = Task.Factory.StartNew(() => UpsTask(ups, cancellationToken, false), cancellationToken);
            }
        }

        /// <summary>
        /// Pushes the UPS to the UI on every capacity change, with no mail and no shutdown check.
        /// </summary>
        private static void Ups_UpsBatteryCapacityChangedEvent(object sender, Ups.UpsBatteryCapacityChangedEventArgs e)
        {
            Ups ups = (Ups)sender;
            LogHandler.Log.Debug($"UPS '{ups.InternetProtocolAddress}' battery capacity is now {ups.BatteryCapacityInPercent}%");
            IpcServer.PushMessage(CommandType.Update, ups);
        }

        /// <summary>
        /// Pushes the UPS on each state change. Only ConnectionFailure, OnBattery and Online queue
        /// a mail and go on to the shutdown check; other states return first. Online reaching the
        /// check is what lets shut-down hosts be recovered.
        /// </summary>
        private static void Ups_UpsStateChangedEvent(object sender, Ups.UpsStateChangedEventArgs e)
        {
            Ups ups = (Ups)sender;
            LogHandler.Log.Debug($"UPS '{ups.InternetProtocolAddress}' state is now '{ups.State}'");
            IpcServer.PushMessage(CommandType.Update, ups);

            MailDefinitionFactory.MailEvent mail;
            switch (ups.State)
            {
                case Ups.UpsState.ConnectionFailure:
                    mail = MailDefinitionFactory.MailEvent.UpsConnectionFailure;
                    break;
                case Ups.UpsState.OnBattery:
                    mail = MailDefinitionFactory.MailEvent.UpsOnBattery;
                    break;
                case Ups.UpsState.Online:
                    mail = MailDefinitionFactory.MailEvent.UpsOnline;
                    break;
                default:
                    return;
            }
            MailBuffer.Add(new MailBuffer.Item(mail, ups));

            //Consider to start all assigned host shutdown tasks if isn't already running of course ...
            ConsiderToStartShutdownTask(ups);
        }

        /// <summary>
        /// Checks every host assigned to this UPS. Physical hosts are loaded fresh from the
        /// database with their scripts, and ESXi hosts are the live objects of the running host
        /// tasks. Under each host's HostShutdownFlagLock, a critical host that is neither shutting
        /// down nor shut down is marked IsShuttingDown and collected, and a host that is no longer
        /// critical and whose shutdown completed is recovered. Because the flag is set inside the
        /// lock, a later UPS event cannot start a second shutdown for the same host object. The
        /// collected hosts are started after the loop, outside the locks, and errors are only
        /// logged.
        /// </summary>
        private static void ConsiderToStartShutdownTask(Ups ups)
        {
            try
            {
                LogHandler.Log.Debug($"ConsiderToStartShutdownTask called due to UPS '{ups.Name}'");

                var baseHosts = new List<BaseHost>();
                using (HypnOsContext dbContext = new HypnOsContext())
                {
                    // The Where runs in memory after AsEnumerable, against the UPS's own loaded
                    // physical-host assignments.
                    baseHosts.AddRange(dbContext.PhysicalHosts.AsNoTracking().Include(i => i.UpsPhysicalHosts).Include(i => i.Scripts).AsEnumerable()
                        .Where(ph => ups.UpsPhysicalHosts.Any(hua => ph.PhysicalHostId == hua.PhysicalHostId)));
                }
                baseHosts.AddRange(HypnOsTaskManager.HostTaskDictionary.Where(h => ups.UpsHosts.Any(hua => h.Key.HostId == hua.HostId)).Select(kvp => kvp.Key));

                List<BaseHost> hostsForShutdown = new List<BaseHost>();

                foreach (BaseHost h in baseHosts)
                {
                    lock (h.HostShutdownFlagLock)
                    {
                        if (HostVisitor.HostCriticalCheck.IsCritical((dynamic)h, Settings.HandleNotRespondingUpsAsOnBattery))
                        {
                            if (!(h.IsShuttingDown || h.IsShutdownCompleted))
                            {
                                h.IsShuttingDown = true;
                                hostsForShutdown.Add(h);
                            }
                        }
                        else
                        {
                            if (h.IsShutdownCompleted)
                            {
                                HostVisitor.HostShutdownRecover.Recover((dynamic)h);
                            }
                        }

                    }
                }

                foreach (BaseHost h in hostsForShutdown)
                {
                    HostVisitor.HostShutdownRun.Run((dynamic)h);
                }
            }
            catch (Exception ex)
            {
                LogHandler.Log.Error(ex);
            }
        }
    }
}

/*
 * Keeps one logged-in vSphere SOAP session and mirrors its virtual machines into the
 * VirtualMachines collection. Callers must run EnsureLogin first and then CreateFilters, which
 * works only while State is Connected. Login, logout and filter creation all take _lock, so they
 * never overlap. CreateFilters registers property filters on the session manager and on every
 * virtual machine under the root folder, then blocks until the first full update set is applied.
 * From then on WaitForUpdatesExCompleted re-arms itself after each answer, updating the
 * collection, State and UserSession and raising the change and removal events.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using EmergencyShutdown.Shared.Database;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.MVVM.Utils;
using Microsoft.EntityFrameworkCore;
using Vim25Api;

namespace EmergencyShutdown.Shared.vSphere {
    [Serializable]
    public class BaseSession : NotifyPropertyChanged {
        /// <summary>
        /// This is a Monitor lock, so the same thread may re-enter it, which lets a
        /// loggedInCallback call CreateFilters without deadlocking.
        /// </summary>
        private readonly object _lock = new object();

        private string _dataVersion;
        private UserSession _userSession;

        public ObservableCollection<ManagedObjectReferenceEx> VirtualMachines { get; } = new ObservableCollection<ManagedObjectReferenceEx>();

        private BaseSessionState _state;
        /// <summary>
        /// Becomes true only after both filters exist and the first update set was applied, and
        /// every successful login resets it so each new login gets its own filters.
        /// </summary>
        private bool _hasFilters;
        protected bool _isMasterSession;

        private EventHandler<BaseSessionStateChangedEventArgs> _baseSessionStateChangedEvent;
        private EventHandler<MoRefPropertiesChangedEventArgs> _virtualMachinePropertiesChangedEvent;
        private EventHandler<MoRefEventArgs> _virtualMachineRemovedEvent;

        public event EventHandler<BaseSessionStateChangedEventArgs> BaseSessionStateChangedEvent {
            add {
                // The handler is added only if the same delegate is not already in the invocation
                // list, so subscribing twice still delivers each event once; the other two events
                // below follow the same rule.
                if (_baseSessionStateChangedEvent == null || !_baseSessionStateChangedEvent.GetInvocationList().Contains(value))
                    _baseSessionStateChangedEvent += value;
            }
            remove => _baseSessionStateChangedEvent -= value;
        }

        public event EventHandler<MoRefPropertiesChangedEventArgs> VirtualMachinePropertiesChangedEvent {
            add {
                if (_virtualMachinePropertiesChangedEvent == null ||
                    !_virtualMachinePropertiesChangedEvent.GetInvocationList().Contains(value))
                    _virtualMachinePropertiesChangedEvent += value;
            }
            remove => _virtualMachinePropertiesChangedEvent -= value;
        }

        public event EventHandler<MoRefEventArgs> VirtualMachineRemovedEvent {
            add {
                if (_virtualMachineRemovedEvent == null ||
                    !_virtualMachineRemovedEvent.GetInvocationList().Contains(value))
                    _virtualMachineRemovedEvent += value;
            }
            remove => _virtualMachineRemovedEvent -= value;
        }

        public class BaseSessionStateChangedEventArgs : EventArgs {
            public BaseSessionState Before { get; }
            public BaseSessionState After { get; }
            public bool HasUnderlyingObjectStateChanged { get; }

            public BaseSessionStateChangedEventArgs(BaseSessionState before, BaseSessionState after, bool hasUnderlyingObjectStateChanged) {
                Before = before;
                After = after;
                HasUnderlyingObjectStateChanged = hasUnderlyingObjectStateChanged;
            }
        }

        public enum BaseSessionState {
            Unknown,
            Connected,
            Disconnected,
            Error
        }

        public CredentialsWithUrl CredentialsWithUrl { get; private set; }
        public VimService VimService { get; private set; }
        public ServiceContent ServiceContent { get; private set; }

        public BaseSessionState State {
            get => _state;
            // Setting the current value does nothing, so StateChanged and the event run only on
            // real transitions; the overridden StateChanged runs before subscribers are told, and
            // its result reaches them as HasUnderlyingObjectStateChanged.
            private set {
                if (_state == value)
                    return;

                var before = _state;
                var after = value;
                _state = value;

                var hasUnderlyingObjectStateChanged = StateChanged();
                _baseSessionStateChangedEvent?.Invoke(this, new BaseSessionStateChangedEventArgs(before, after, hasUnderlyingObjectStateChanged));
                OnPropertyChanged();
            }
        }

        public string DataVersion {
            get => _dataVersion;
            private set {
                if (_dataVersion == value)
                    return;

                _dataVersion = value;
                OnPropertyChanged();
            }
        }

        public UserSession UserSession {
            get => _userSession;
            // Unlike the other setters, this raises PropertyChanged even when the value is
            // unchanged.
            private set {
                _userSession = value;
                OnPropertyChanged();
            }
        }

        public BaseSession(CredentialsWithUrl credentialWithUrl, bool isMasterSession = false) {
            CredentialsWithUrl = credentialWithUrl;
            CredentialsWithUrl.CredentialsWithUrlAttributeChangedEvent += CredentialsWithUrl_CredentialsWithUrlAttributeChangedEvent;

            // Both settings are process-wide on ServicePointManager and are applied again by every
            // new session: keep-alive probes start after 15000 ms of idle time and repeat every
            // 2500 ms, and the per-host connection limit is lifted so parallel SOAP calls are not
            // queued.
            ServicePointManager.SetTcpKeepAlive(true, 15000, 2500);
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;

            _isMasterSession = isMasterSession;
        }

        /// <summary>
        /// Any change to the URL or credentials ends the current server session; the next
        /// EnsureLogin then logs in with the new values.
        /// </summary>
        private void CredentialsWithUrl_CredentialsWithUrlAttributeChangedEvent(object sender, EventArgs e) {
            Logout();
        }

        /// <summary>
        /// Does nothing unless Connected, so repeated calls are harmless; if VimService.Logout
        /// throws, the exception reaches the caller and State stays Connected.
        /// </summary>
        public void Logout() {
            // Early check to already log out
            if (State != BaseSessionState.Connected)
                return;

            lock (_lock) {
                // Double check after aquiring lock
                if (State != BaseSessionState.Connected)
                    return;

                LogHandler.Log.Debug($"Try to logout at '{CredentialsWithUrl.Url}'");

                VimService.Logout(ServiceContent.sessionManager);
                State = BaseSessionState.Disconnected;

                LogHandler.Log.Debug($"Logged out at '{CredentialsWithUrl.Url}'");
            }
        }

        /// <summary>
        /// Returns true at once when already Connected; otherwise it builds a fresh client and logs
        /// in while holding _lock. Any failure, including a timeout, is logged, leaves State
        /// Disconnected and returns false, so retrying is left to the caller.
        /// </summary>
        public bool EnsureLogin(Action<UserSession> loggedInCallback, int timeoutInMilliseconds = 120000) {
            // Early check if already logged in
            if (State == BaseSessionState.Connected)
                return true;

            lock (_lock) {
                // Double check if already logged in after aquiring lock
                if (State == BaseSessionState.Connected)
                    return true;

                try {
                    LogHandler.Log.Debug($"Try to login to '{CredentialsWithUrl.Url}'");
                    // Each attempt uses a new client with an empty CookieContainer, which keeps
                    // the session cookie from Login for the later calls on this client; Timeout
                    // applies to each SOAP call.
                    VimService = new VimService() {
                        Url = CredentialsWithUrl.Url,
                        CookieContainer = new CookieContainer(),
                        Timeout = timeoutInMilliseconds,
                        UserAgent = "hypnOS v" + Assembly.GetExecutingAssembly().GetName().Version
                    };

                    // Get service content
                    Task<ServiceContent> serviceContentTask = Task.Factory.FromAsync<ServiceContent>(
                        (callback, o) => VimService.BeginRetrieveServiceContent(new ManagedObjectReference {
                            type = "ServiceInstance",
                            Value = "ServiceInstance"
                        }, callback, o),
                        VimService.EndRetrieveServiceContent,
                        null);
                    // Wait blocks this thread and rethrows a failure wrapped in
                    // AggregateException, which the catch below handles; ServiceContent supplies
                    // the sessionManager, propertyCollector and rootFolder references used later.
                    serviceContentTask.Wait();
                    ServiceContent = serviceContentTask.Result;

                    // Login as user (task based)
                    Task<UserSession> loginTask = Task.Factory.FromAsync(
                        (callback, o) => VimService.BeginLogin(ServiceContent.sessionManager, CredentialsWithUrl.Username, CredentialsWithUrl.DecryptedPassword, null, callback, o),
                        VimService.EndLogin,
                        null);
                    loginTask.Wait();
                    UserSession = loginTask.Result;

                    // State is set before _hasFilters is cleared, so StateChanged and state
                    // subscribers run first; clearing the flag lets CreateFilters build filters
                    // for this new session.
                    State = BaseSessionState.Connected;
                    _hasFilters = false;

                    LogHandler.Log.Debug($"Successfully logged in to '{CredentialsWithUrl.Url}'");
                    // The callback runs while _lock is still held, before EnsureLogin returns
                    // true.
                    loggedInCallback?.Invoke(UserSession);

                    return true;
                } catch (Exception ex) {
                    // If State was already Disconnected, the setter raises no event.
                    State = BaseSessionState.Disconnected;
                    LogHandler.Log.Warn($"Login task error for '{CredentialsWithUrl.Url}'", ex);
                    return false;
                }
            }
        }

        /// <summary>
        /// Returns without doing anything unless Connected and before _hasFilters is set. It blocks
        /// until both filters exist and the first update set has been applied, after which the
        /// update loop keeps running on its own; any failure here sets State to Error and leaves
        /// _hasFilters false.
        /// </summary>
        public void CreateFilters(Action filtersCreatedAndFirstUpdateReceivedCallback = null) {
            if (State != BaseSessionState.Connected || _hasFilters)
                return;

            lock (_lock) {
                if (State != BaseSessionState.Connected || _hasFilters)
                    return;

                try {
                    LogHandler.Log.Debug($"Creating filters for '{UserSession.key}'");

                    // Watches only currentSession of the session manager;
                    // WaitForUpdatesExCompleted treats that value becoming null as the server
                    // ending the session.
                    var sessionManagerFilterSpec = new PropertyFilterSpec() {
                        propSet = new PropertySpec[1] {
                            new PropertySpec {
                                type = "SessionManager",
                                all = false,
                                pathSet = new[] { "currentSession" }
                            }
                        },
                        objectSet = new ObjectSpec[1] {
                            new ObjectSpec() {
                                obj = ServiceContent.sessionManager
                            }
                        }
                    };

                    // The third argument asks for partial updates, so later modify updates carry
                    // only the properties that changed.
                    var createSessionManagerFilterTask = Task.Factory.FromAsync(
                        (callback, o) => VimService.BeginCreateFilter(ServiceContent.propertyCollector, sessionManagerFilterSpec, true, callback, o),
                        VimService.EndCreateFilter,
                        null);

                    var retrieveVirtualMachinesSelectionSpec = new SelectionSpec {
                        name = "RetrieveVirtualMachines"
                    };

                    // The spec is named so that its own selectSet can refer back to it by name; by
                    // following childEntity of each folder, vmFolder of each datacenter and
                    // childEntity again, the collector walks from the root folder down to every
                    // virtual machine at any depth.
                    var folderTraversalSpec = new TraversalSpec {
                        name = retrieveVirtualMachinesSelectionSpec.name,
                        path = "childEntity",
                        type = "Folder"
                    };

                    var datacenterTraversalSpec = new TraversalSpec {
                        path = "vmFolder",
                        selectSet = new[] { retrieveVirtualMachinesSelectionSpec },
                        type = "Datacenter"
                    };

                    var childFolderTraversalSpec = new TraversalSpec {
                        selectSet = new[] { retrieveVirtualMachinesSelectionSpec },
                        path = "childEntity",
                        type = "Folder"
                    };

                    folderTraversalSpec.selectSet = new SelectionSpec[3] { retrieveVirtualMachinesSelectionSpec, datacenterTraversalSpec, childFolderTraversalSpec };

                    var virtualMachinesFilterSpec = new PropertyFilterSpec() {
                        propSet = new PropertySpec[1] {
                            new PropertySpec {
                                // Only these six paths are reported, so enter updates carry at
                                // most six property changes and modify updates only the ones that
                                // changed.
                                type = "VirtualMachine",
                                all = false,
                                pathSet = new[] { "summary.config.instanceUuid", "name", "runtime.powerState", "guest.toolsRunningStatus", "guest.toolsVersionStatus2", "guest.net" }
                            }
                        },
                        objectSet = new ObjectSpec[1] {
                            new ObjectSpec() {
                                obj = ServiceContent.rootFolder,
                                selectSet = new[] { folderTraversalSpec }
                            }
                        }
                    };

                    var createVirtualMachinesFilterTask = Task.Factory.FromAsync(
                        (callback, o) => VimService.BeginCreateFilter(ServiceContent.propertyCollector, virtualMachinesFilterSpec, true, callback, o),
                        VimService.EndCreateFilter,
                        null);

                    Task.WaitAll(createSessionManagerFilterTask, createVirtualMachinesFilterTask);

                    // The first wait passes no version, so the server returns the complete current
                    // state. VimService is passed as the async state that
                    // WaitForUpdatesExCompleted reads back, and Wait blocks until the end
                    // delegate, including the caller's callback, has finished.
                    Task.Factory.FromAsync(
                        (callback, o) => VimService.BeginWaitForUpdatesEx(ServiceContent.propertyCollector, null, null, callback, o),
                        result => {
                            // Clear all existing virtual machines as first update returns all virtual machines by 'kind = enter'
                            VirtualMachines.Clear();

                            WaitForUpdatesExCompleted(result);

                            LogHandler.Log.Debug($"Filters for '{UserSession.key}' created. Invoking callback.");
                            filtersCreatedAndFirstUpdateReceivedCallback?.Invoke();
                        },
                        VimService).Wait();

                    _hasFilters = true;
                } catch (Exception ex) {
                    State = BaseSessionState.Error;
                    LogHandler.Log.Fatal("Filter Task Error", ex);
                }
            }
        }

        private void WaitForUpdatesExCompleted(IAsyncResult result) {
            // The client comes from the async state, so the loop keeps using the client it started
            // with even if EnsureLogin later replaces VimService.
            var vimService = (VimService)result.AsyncState;

            try {
                var updateSet = vimService.EndWaitForUpdatesEx(result);
                // A null set means the wait ended without changes; DataVersion is then kept and
                // the next wait is still scheduled below.
                if (updateSet != null) {
                    // The next call passes this version, so the server reports only what changed
                    // after it.
                    DataVersion = updateSet.version;

                    foreach (var filterSet in updateSet.filterSet) {
                        foreach (var objectSet in filterSet.objectSet) {
                            switch (objectSet.obj.type) {
                                case "VirtualMachine":
                                    // An enter or modify update without property changes is logged
                                    // and skipped; the log uses the cached attributes when the
                                    // machine is known and the reference id otherwise, and leave
                                    // updates need no changes.
                                    if (objectSet.changeSet == null && objectSet.kind != ObjectUpdateKind.leave) {
                                        var moRefId = objectSet.obj.Value;
                                        var sourceMoRef = VirtualMachines.FirstOrDefault(i => i.MoRef.Value == moRefId);

                                        var moRefName = sourceMoRef == null ? $"MoRef {moRefId}" : string.Join(", ", sourceMoRef.Attributes.Select(x => $"{x.Key}: {x.Value?.ToString()}"));
                                        LogHandler.Log.Warn($"Change set was null for virtual machine object '{moRefName}'");
                                        continue;
                                    }

                                    switch (objectSet.kind) {
                                        case ObjectUpdateKind.modify: {
                                            // A machine that is not cached is left out of the
                                            // cache update, but the event is still raised; null
                                            // values are stored as empty strings, so a cleared
                                            // property stays in Attributes.
                                            var sourceMoRef = VirtualMachines.SingleOrDefault(i => i.MoRef.Value == objectSet.obj.Value);
                                            if (sourceMoRef != null) {
                                                foreach (var propertyChange in objectSet.changeSet) {
                                                    sourceMoRef.Attributes[propertyChange.name] = propertyChange.val ?? string.Empty;
                                                }
                                            }

                                            _virtualMachinePropertiesChangedEvent?.Invoke(this, new MoRefPropertiesChangedEventArgs(objectSet.obj, objectSet.changeSet));
                                            break;
                                        }
                                        case ObjectUpdateKind.enter: {
                                            var propertyChanges = objectSet.changeSet;
                                            // Only the instance UUID is read here, because it is
                                            // the key for the stored machine lookup below.
                                            var vmInfo = new {
                                                vmUuid = objectSet.changeSet.FirstOrDefault(cs => cs?.name == "summary.config.instanceUuid")?.val?.ToString()
                                            };

                                            var shutdownTier = ShutdownTier.Unknown;
                                            Script script = null;

                                            if (vmInfo.vmUuid != null) {
                                                using (var db = new HypnOsContext()) {
                                                    // A machine that is not stored keeps
                                                    // ShutdownTier.Unknown and a null Script; a
                                                    // malformed UUID makes new Guid throw, which lands
                                                    // in the general catch, sets Error and ends the
                                                    // update loop.
                                                    var foundVm = db.VirtualMachines.Include(i => i.Script).FirstOrDefault(i => i.Uuid == new Guid(vmInfo.vmUuid));
                                                    if (foundVm != null) {
                                                        shutdownTier = foundVm.ShutdownTier;
                                                        script = foundVm.Script;
                                                    }
                                                }
                                            }

                                            // Array.Resize copies into a new array, so
                                            // objectSet.changeSet stays as received while the
                                            // cache and the event get one extra ShutdownTier
                                            // entry; for example, six reported properties become
                                            // seven, with the tier last.
                                            Array.Resize(ref propertyChanges, objectSet.changeSet.Length + 1);
                                            propertyChanges[propertyChanges.Length - 1] = new PropertyChange {
                                                name = nameof(ShutdownTier),
                                                val = shutdownTier,
                                                op = PropertyChangeOp.assign
                                            };

                                            VirtualMachines.Add(new ManagedObjectReferenceEx(objectSet.obj, propertyChanges) { Script = script });

                                            _virtualMachinePropertiesChangedEvent?.Invoke(this, new MoRefPropertiesChangedEventArgs(objectSet.obj, propertyChanges));
                                            break;
                                        }
                                        case ObjectUpdateKind.leave: {
                                            var toBeRemoved = VirtualMachines.SingleOrDefault(i => i.MoRef.Value == objectSet.obj.Value);

                                            // Subscribers are told before removal, so they can
                                            // still find the machine in VirtualMachines; if it was
                                            // never cached, Remove receives null and changes
                                            // nothing.
                                            _virtualMachineRemovedEvent?.Invoke(this, new MoRefEventArgs(objectSet.obj));
                                            VirtualMachines.Remove(toBeRemoved);
                                            break;
                                        }
                                    }

                                    break;

                                case "SessionManager":
                                    // A null currentSession, or a missing change set, is taken as
                                    // the server session ending, so the next EnsureLogin logs in
                                    // again.
                                    if (objectSet.changeSet?[0].val == null) {
                                        State = BaseSessionState.Disconnected;
                                        UserSession = null;
                                    }

                                    break;
                            }
                        }
                    }
                }

                // Ask the server to answer within a minute, before the client's timeout (which Mono applies to asynchronous calls too) ends the wait
                Task.Factory.FromAsync(
                    (cb, o) => vimService.BeginWaitForUpdatesEx(ServiceContent.propertyCollector, DataVersion, new WaitOptions { maxWaitSeconds = 60 }, cb, o),
                    WaitForUpdatesExCompleted,
                    vimService);
            } catch (SoapException) {
                // A SOAP fault is not logged; like any other exception here it sets Error and ends
                // the loop, because the next wait is never scheduled.
                State = BaseSessionState.Error;
            } catch (Exception ex) {
                LogHandler.Log.Fatal("Fatal session error", ex);
                State = BaseSessionState.Error;
            }
        }

        /// <summary>
        /// The State setter calls this on every transition and passes its result on as
        /// HasUnderlyingObjectStateChanged; this version throws, so each subclass whose State
        /// changes must override it.
        /// </summary>
        public virtual bool StateChanged() {
            throw new NotImplementedException("'StateChanged' has to be implemented by derived class");
        }
    }
}

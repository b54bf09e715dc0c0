/*
 * Abstract base for hosts that carries a name, a minimum UPS count, a shutdown timer, a shutdown
 * state and two shutdown progress flags, on top of the credentials and validation it inherits.
 * Most setters skip equal values and raise a property-changed notification. The two progress flags
 * instead write the host back through Update, and only when the calling assembly's full name
 * contains the Windows service name. A static dictionary shared by every instance hands out one
 * lock object per host type and Id. Subclasses supply Id and override Update to persist
 * themselves.
 */
using EmergencyShutdown.Shared.MVVM.Utils;
using System;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations.Schema;
using System.Reflection;

namespace EmergencyShutdown.Shared.MVVM.Models {
    [Serializable]
    public abstract class BaseHost : CredentialsWithUrl {

        private int _minUpsOnline;
        private string _name;
        private bool _isShuttingDown;
        private bool _isShutdownCompleted;
        private int _shutdownTimerInSeconds;

        /// <summary>
        /// The key joins the runtime type name and Id, e.g. a Host with Id 7 gives "Host7", so
        /// separate Host instances loaded for the same row lock on one object, while a PhysicalHost
        /// with Id 7 gets a different one. GetOrAdd builds a new object on every call, but only the
        /// first one stored is ever returned.
        /// </summary>
        public object HostShutdownFlagLock {
            get {
                var identifier = $"{GetType().Name}{Id}";
                return _shutdownFlagLocks.GetOrAdd (identifier, new object ());
            }
        }

        public bool IsShuttingDown {
            get { return _isShuttingDown; }
            set {
                if (_isShuttingDown == value) {
                    return;
                }
                _isShuttingDown = value;
                // GetCallingAssembly is the assembly whose code ran this setter. Set from any
                // other assembly, the flag only changes in memory, and no property-changed
                // notification is raised either way.
                if (Assembly.GetCallingAssembly ().FullName.Contains ("EmergencyShutdown.WindowsService")) {
                    Update ();
                }
            }
        }

        public bool IsShutdownCompleted {
            get { return _isShutdownCompleted; }
            set {
                if (_isShutdownCompleted == value) {
                    return;
                }
                _isShutdownCompleted = value;
                if (Assembly.GetCallingAssembly ().FullName.Contains ("EmergencyShutdown.WindowsService")) {
                    Update ();
                }
            }
        }

        public int MinUpsOnline {
            get { return _minUpsOnline; }
            set {
                if (_minUpsOnline == value) {
                    return;
                }
                _minUpsOnline = value;
                OnPropertyChanged (nameof (MinUpsOnline));
            }
        }

        public string Name {
            get { return _name; }
            set {
                if (_name == value) {
                    return;
                }
                _name = value;
                OnPropertyChanged (nameof (Name));
            }
        }

        public string Notes { get; set; }

        [CopyFlag]
        [NotMapped]
        public int ShutdownTimerInSeconds {
            get { return _shutdownTimerInSeconds; }
            set {
                if (_shutdownTimerInSeconds == value) {
                    return;
                }
                _shutdownTimerInSeconds = value;
                OnPropertyChanged (nameof (ShutdownTimerInSeconds));
            }
        }

        [CopyFlag]
        [NotMapped]
        public HostShutdownState ShutdownState {
            get { return _shutdownState; }
            set {
                if (_shutdownState == value) {
                    return;
                }
                _shutdownState = value;
                OnPropertyChanged (nameof (ShutdownState));
            }
        }

        /// <summary>
        /// A new host starts Idle; Tier, TierSection and TierSectionState keep their zero enum
        /// values.
        /// </summary>
        private HostShutdownState _shutdownState = new HostShutdownState () { State = HostShutdownState.ShutdownState.Idle };

        /// <summary>
        /// Feeds the lock key above; subclasses map it to their own key column.
        /// </summary>
        protected abstract int Id { get; }

        private static ConcurrentDictionary<string, object> _shutdownFlagLocks = new ConcurrentDictionary<string, object> ();

        /// <summary>
        /// The base version does nothing, so the flag setters persist only through a subclass
        /// override.
        /// </summary>
        public virtual void Update(bool ignoreShutdownFlags = false) { }

    }
}

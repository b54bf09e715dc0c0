/*
 * Persisted virtualization host with UPS assignments, maintenance and suspend options, a CPU
 * package count and runtime-only state. Add, Update and Remove each open their own HypnOsContext
 * and save at once. Update rewrites the UPS assignment rows in two steps: it deletes every stored
 * row for HostId and commits, then adds the current UpsHosts and marks the host itself as updated.
 * Validation requires Name, address and Username.
 */
using EmergencyShutdown.Shared.Database;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace EmergencyShutdown.Shared.MVVM.Models {
    [Serializable]
    public class Host : BaseHost {
        /// <summary>
        /// One static lock shared by all Host instances, unlike the per-host lock from the base.
        /// </summary>
        public static object HostMaintenanceModeEnablingFlagLock = new object ();

        public Host () {
            UpsHosts = new List<HostUpsAssignment> ();
            // These names are what IsValid walks through GetValidationError.
            ValidationProperties = new[] { "Name", "InternetProtocolAddress", "Username" };
        }

        /// <summary>
        /// The lock key therefore becomes "Host" followed by HostId.
        /// </summary>
        protected override int Id => HostId;

        public int HostId { get; set; }

        public bool EnableMaintenanceMode {
            get { return _enableMaintenanceMode; }
            set {
                // Turning maintenance mode on also forces SuspendVmsAtShutdownEnd on; turning it
                // off leaves that option as it was. This setter notifies even when the value is
                // unchanged.
                if (value) {
                    SuspendVmsAtShutdownEnd = true;
                }
                _enableMaintenanceMode = value;
                OnPropertyChanged (nameof (EnableMaintenanceMode));
            }
        }

        public bool SuspendVmsAtShutdownEnd {
            get { return _suspendVmsAtShutdownEnd; }
            set {
                _suspendVmsAtShutdownEnd = value;
                OnPropertyChanged (nameof (SuspendVmsAtShutdownEnd));
            }
        }

        [NotMapped]
        public bool IsMemberOfVsanCluster { get; set; }

        public bool ShutdownHost { get; set; }

        /// <summary>
        /// The number of CPU packages of this host. In case of more than 1 socket,
        /// Hypn/OS will check for a VMware license that supports this number of sockets.
        /// </summary>
        public int NumCpuPackages { get; set; }

        [NotMapped]
        public List<Guid> VmsAlreadyWaitedFor { get; } = new List<Guid> ();

        public ICollection<HostUpsAssignment> UpsHosts { get; set; }

        [CopyFlag]
        [NotMapped]
        public HostState State {
            get { return _state; }
            set {
                if (_state == value) {
                    return;
                }
                _state = value;
                OnPropertyChanged (nameof (State));
            }
        }

        private HostState _state;
        private bool _enableMaintenanceMode;
        private bool _suspendVmsAtShutdownEnd;

        public void Remove() {
            using (var db = new HypnOsContext ()) {
                db.Hosts.Remove (this);
                db.SaveChanges ();
            }
        }

        public override void Update(bool ignoreShutdownFlags = false) {
            using (var db = new HypnOsContext ()) {
                // The delete is committed on its own, so if the second save throws, the host is
                // left with no stored assignment rows.
                var upsAssignmentsInDb = db.HostUpsAssignment.Where (i => i.HostId == HostId);
                db.HostUpsAssignment.RemoveRange (upsAssignmentsInDb);
                db.SaveChanges ();
            }

            using (var db = new HypnOsContext ()) {
                db.HostUpsAssignment.AddRange (UpsHosts);
                db.Hosts.Update (this);
                // Marking both flags unmodified keeps their stored values, so this write cannot
                // overwrite progress flags saved elsewhere.
                if (ignoreShutdownFlags) {
                    db.Entry (this).Property (x => x.IsShuttingDown).IsModified = false;
                    db.Entry (this).Property (x => x.IsShutdownCompleted).IsModified = false;
                }
                db.SaveChanges ();
            }
        }

        public void Add() {
            using (var db = new HypnOsContext ()) {
                db.Hosts.Add (this);
                db.SaveChanges ();
            }
        }

        /// <summary>
        /// Returns "*" for an empty required field and null otherwise, including for any name not
        /// listed.
        /// </summary>
        protected override string GetValidationError(string propertyName) {
            string error = null;
            switch (propertyName) {
                case nameof (Name):
                    if (string.IsNullOrEmpty (Name)) {
                        error = "*";
                    }
                    break;
                case nameof (InternetProtocolAddress):
                    if (string.IsNullOrEmpty (InternetProtocolAddress)) {
                        error = "*";
                    }
                    break;
                case nameof (Username):
                    if (string.IsNullOrEmpty (Username)) {
                        error = "*";
                    }

                    break;
            }

            return error;
        }

        /// <summary>
        /// Value 2 is not defined.
        /// </summary>
        public enum HostState {
            Unknown = 0,
            Connected = 1,
            ConnectionFailure = 3
        }
    }
}

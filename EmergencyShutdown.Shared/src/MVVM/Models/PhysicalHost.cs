/*
 * Persisted physical machine with shutdown scripts and UPS assignments; only Name is validated.
 * Add and Update follow the Host pattern: Update first deletes and commits all stored assignment
 * rows for PhysicalHostId, then adds the current ones and updates the host. Remove deletes the
 * host and then its scripts, each in its own context and save.
 */
using EmergencyShutdown.Shared.Database;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace EmergencyShutdown.Shared.MVVM.Models {
    [Serializable]
    public class PhysicalHost : BaseHost {

        public PhysicalHost() {
            UpsPhysicalHosts = new List<PhysicalHostUpsAssignment> ();
            // Only Name is checked by IsValid.
            ValidationProperties = new[] { "Name" };
        }

        /// <summary>
        /// The lock key therefore becomes "PhysicalHost" followed by PhysicalHostId.
        /// </summary>
        protected override int Id => PhysicalHostId;

        public int PhysicalHostId { get; set; }

        public ObservableCollection<Script> Scripts { get; set; }

        /// <summary>
        /// Binary serialization skips the UPS assignments, so a deserialized copy has null here.
        /// </summary>
        [NonSerialized]
        private ICollection<PhysicalHostUpsAssignment> _upsPhysicalHosts;
        public ICollection<PhysicalHostUpsAssignment> UpsPhysicalHosts {
            get { return _upsPhysicalHosts; }
            set { _upsPhysicalHosts = value; }
        }

        public void Remove() {
            using (var db = new HypnOsContext ()) {
                db.PhysicalHosts.Remove (this);
                db.SaveChanges ();
            }
            using (var db = new HypnOsContext ()) {
                // The host delete is already committed when this runs, so an exception here leaves
                // the scripts stored without their host row.
                db.Scripts.RemoveRange (Scripts);
                db.SaveChanges ();
            }
        }

        public override void Update(bool ignoreShutdownFlags = false) {
            using (var db = new HypnOsContext ()) {
                // Same two-step rewrite as Host.Update: rows deleted and committed before the new
                // set is added.
                var upsAssignmentsInDb = db.PhysicalHostUpsAssignment.Where (i => i.PhysicalHostId == PhysicalHostId);
                db.PhysicalHostUpsAssignment.RemoveRange (upsAssignmentsInDb);
                db.SaveChanges ();
            }

            using (var db = new HypnOsContext ()) {
                db.PhysicalHostUpsAssignment.AddRange (UpsPhysicalHosts);
                db.PhysicalHosts.Update (this);
                if (ignoreShutdownFlags) {
                    // Keeps the stored shutdown flags untouched when the caller asks to ignore
                    // them.
                    db.Entry (this).Property (x => x.IsShuttingDown).IsModified = false;
                    db.Entry (this).Property (x => x.IsShutdownCompleted).IsModified = false;
                }
                db.SaveChanges ();
            }
        }

        public void Add() {
            using (var db = new HypnOsContext ()) {
                db.PhysicalHosts.Add (this);
                db.SaveChanges ();
            }
        }

        protected override string GetValidationError(string propertyName) {
            string error = null;

            // Any other property name yields null.
            if (propertyName == nameof (Name)) {
                if (string.IsNullOrEmpty (Name)) {
                    error = "*";
                }
            }

            return error;
        }
    }
}

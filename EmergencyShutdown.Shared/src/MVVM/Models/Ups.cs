/*
 * Ups models an uninterruptible power supply. It holds stored connection data, its manufacturer
 * and its host assignments, together with runtime-only State and BatteryCapacityInPercent values
 * that are not mapped to the database. Setting either runtime value raises a custom event and then
 * PropertyChanged. The state setter records the previous state under a lock, so the event args and
 * the UpsStateEx snapshot carry a matching before/after pair. Both events ignore a handler that is
 * already subscribed. Add, Update and Remove each use their own HypnOsContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using EmergencyShutdown.Shared.Database;
using JetBrains.Annotations;

namespace EmergencyShutdown.Shared.MVVM.Models
{
    /// <summary>
    /// Snapshot of the current and previous state. Because it is a struct, callers receive a copy.
    /// </summary>
    [Serializable]
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public struct UpsStateEx
    {
        public Ups.UpsState CurrentState { get; set; }
        public Ups.UpsState PreviousState { get; set; }
    }

    [Serializable]
    public class Ups : BaseModel
    {
        /// <summary>
        /// The numeric values are explicit, so any stored or compared integer values stay fixed if
        /// members are reordered.
        /// </summary>
        public enum UpsState
        {
            Unknown = 0,
            Online = 1,
            ConnectionFailure = 2,
            OnBattery = 3
        }

        private string _batteryCapacityInPercent;
        private string _name;
        private UpsState _previousState;
        private UpsState _state;
        private ICollection<HostUpsAssignment> _upsHosts;
        private UpsManufacturer _upsManufacturer;
        private ICollection<PhysicalHostUpsAssignment> _upsPhysicalHosts;
        private UpsStateEx _upsStateEx;
        /// <summary>
        /// Guards _state and _previousState as a pair. The State setter writes them under this
        /// lock, and the UpsStateEx getter reads them under it.
        /// </summary>
        private object _upsStateLock = new object();
        /// <summary>
        /// NonSerialized keeps subscriber delegates out of the serialized object.
        /// </summary>
        [NonSerialized]
        private EventHandler<UpsStateChangedEventArgs> _upsStateChangedEvent;
        [NonSerialized]
        private EventHandler<UpsBatteryCapacityChangedEventArgs> _upsBatteryCapacityChangedEvent;

        /// <summary>
        /// Both assignment collections start as empty sets, so they are never null after
        /// construction.
        /// </summary>
        public Ups()
        {
            ValidationProperties = new[] {nameof(Name), nameof(InternetProtocolAddress), nameof(SnmpCommunity), nameof(UpsManufacturer)};
            UpsHosts = new HashSet<HostUpsAssignment>();
            UpsPhysicalHosts = new HashSet<PhysicalHostUpsAssignment>();
        }

        public int UpsId { get; set; }

        public string Name
        {
            get => _name;
            set
            {
                if (_name == value)
                {
                    return;
                }

                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }

        public string Description { get; set; }

        public string InternetProtocolAddress { get; set; }

        public string SnmpCommunity { get; set; }

        public UpsManufacturer UpsManufacturer
        {
            get => _upsManufacturer;
            set
            {
                _upsManufacturer = value;
                OnPropertyChanged(nameof(UpsManufacturer));
            }
        }

        public ICollection<PhysicalHostUpsAssignment> UpsPhysicalHosts
        {
            get => _upsPhysicalHosts;
            set => _upsPhysicalHosts = value;
        }

        public ICollection<HostUpsAssignment> UpsHosts
        {
            get => _upsHosts;
            set => _upsHosts = value;
        }

        [NotMapped]
        [CopyFlag]
        public string BatteryCapacityInPercent
        {
            get => _batteryCapacityInPercent;
            // Setting an equal string does nothing. Otherwise the capacity event fires before
            // PropertyChanged.
            set
            {
                if (_batteryCapacityInPercent == value)
                {
                    return;
                }

                _batteryCapacityInPercent = value;
                _upsBatteryCapacityChangedEvent?.Invoke(this, new UpsBatteryCapacityChangedEventArgs(_batteryCapacityInPercent));
                OnPropertyChanged(nameof(BatteryCapacityInPercent));
            }
        }

        [NotMapped]
        public UpsStateEx UpsStateEx
        {
            // Both states are copied into the struct inside the lock, so the returned pair belongs
            // to one transition. For example, after Online to OnBattery it returns Current
            // OnBattery and Previous Online.
            get
            {
                lock (_upsStateLock)
                {
                    _upsStateEx.CurrentState = _state;
                    _upsStateEx.PreviousState = _previousState;
                }

                return _upsStateEx;
            }
        }

        [NotMapped]
        [CopyFlag]
        public UpsState State
        {
            get => _state;
            set
            {
                if (_state == value)
                {
                    return;
                }

                // Thread safe access for previous and state value which both is require for the event callbacks
                UpsStateChangedEventArgs eventArgs;
                // The args are built inside the lock, so Before and After match the values just
                // stored even if another thread sets State at the same moment.
                lock (_upsStateLock)
                {
                    _previousState = _state;
                    _state = value;
                    eventArgs = new UpsStateChangedEventArgs(_previousState, _state);
                }

                // Handlers are invoked after the lock has been released, so they do not run while
                // holding it.
                _upsStateChangedEvent?.Invoke(this, eventArgs);
                OnPropertyChanged(nameof(State));
            }
        }

        public event EventHandler<UpsStateChangedEventArgs> UpsStateChangedEvent
        {
            // Contains compares delegates by target and method, so the same handler on the same
            // instance is added only once. Removal therefore detaches it fully.
            add
            {
                // Do not add the same subscriber multiple times
                if (_upsStateChangedEvent != null && _upsStateChangedEvent.GetInvocationList().Contains(value))
                {
                    return;
                }

                _upsStateChangedEvent += value;
            }
            remove => _upsStateChangedEvent -= value;
        }

        public event EventHandler<UpsBatteryCapacityChangedEventArgs> UpsBatteryCapacityChangedEvent
        {
            add
            {
                // Do not add the same subscriber multiple times
                if (_upsBatteryCapacityChangedEvent != null && _upsBatteryCapacityChangedEvent.GetInvocationList().Contains(value))
                {
                    return;
                }

                _upsBatteryCapacityChangedEvent += value;
            }
            remove => _upsBatteryCapacityChangedEvent -= value;
        }

        public void Remove()
        {
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                dbContext.Upses.Remove(this);
                dbContext.SaveChanges();
            }
        }

        public void Update()
        {
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                dbContext.Upses.Update(this);
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Replaces UpsManufacturer with the row loaded by this context, so the Add call links to
        /// the existing manufacturer. UpsManufacturer must be set, and Single throws if no
        /// manufacturer has that id.
        /// </summary>
        public void Add()
        {
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                UpsManufacturer = dbContext.UpsManufacturers.Single(um => um.UpsManufacturerId == UpsManufacturer.UpsManufacturerId);
                dbContext.Upses.Add(this);
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Returns "*" when a required field is empty or the manufacturer is missing, and null for
        /// valid values or unlisted names.
        /// </summary>
        protected override string GetValidationError(string propertyName)
        {
            string error = null;
            switch (propertyName)
            {
                case nameof(Name):
                    if (string.IsNullOrEmpty(Name))
                    {
                        error = "*";
                    }

                    break;
                case nameof(InternetProtocolAddress):
                    if (string.IsNullOrEmpty(InternetProtocolAddress))
                    {
                        error = "*";
                    }

                    break;
                case nameof(SnmpCommunity):
                    if (string.IsNullOrEmpty(SnmpCommunity))
                    {
                        error = "*";
                    }

                    break;
                case nameof(UpsManufacturer):
                    if (UpsManufacturer == null)
                    {
                        error = "*";
                    }

                    break;
            }

            return error;
        }

        /// <summary>
        /// Carries the state before and after one change, as captured inside the State setter's
        /// lock.
        /// </summary>
        public class UpsStateChangedEventArgs : EventArgs
        {
            public UpsState Before { get; }
            public UpsState After { get; }

            public UpsStateChangedEventArgs(UpsState before, UpsState after)
            {
                Before = before;
                After = after;
            }
        }

        public class UpsBatteryCapacityChangedEventArgs : EventArgs
        {
            public string BatteryCapacityInPercent { get; }

            public UpsBatteryCapacityChangedEventArgs(string batteryCapacityInPercent)
            {
                BatteryCapacityInPercent = batteryCapacityInPercent;
            }
        }
    }
}

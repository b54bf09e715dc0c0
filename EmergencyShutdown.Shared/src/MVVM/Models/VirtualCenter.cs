/*
 * VirtualCenter models a vCenter connection and builds on CredentialsWithUrl, from which it
 * inherits the address and username it validates. Its stored fields are a name, notes and the DRS
 * and HA flags. State is not mapped to the database; it is runtime status that the UI can observe.
 * Add, Update and Remove each open and dispose their own HypnOsContext and save at once.
 * Validation returns "*" for each required field that is empty.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using EmergencyShutdown.Shared.Database;
using JetBrains.Annotations;

namespace EmergencyShutdown.Shared.MVVM.Models
{
    [Serializable]
    public class VirtualCenter : CredentialsWithUrl
    {
        public enum VirtualCenterState
        {
            Unknown,
            Connected,
            ConnectionFailure
        }

        private string _name;
        private VirtualCenterState _state;

        public VirtualCenter()
        {
            ValidationProperties = new[] {nameof(Name), nameof(InternetProtocolAddress), nameof(Username)};
        }

        public int VirtualCenterId { get; set; }

        /// <summary>
        /// Setting an equal value does nothing, so PropertyChanged fires only on a real change.
        /// </summary>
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

        public string Notes { get; set; }

        public bool DisableDrs { get; set; }

        public bool DisableHa { get; set; }

        [NotMapped]
        [CopyFlag]
        public VirtualCenterState State
        {
            get => _state;
            // Unlike Name, this setter has no equality check. It raises PropertyChanged even when
            // the same state is set again.
            set
            {
                _state = value;
                OnPropertyChanged(nameof(State));
            }
        }

        public void Remove()
        {
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                dbContext.VirtualCenters.Remove(this);
                dbContext.SaveChanges();
            }
        }

        public void Update()
        {
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                dbContext.VirtualCenters.Update(this);
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// Unlike Ups.Add, no related entity is reloaded here first, so Add attaches only this
        /// object and whatever it references.
        /// </summary>
        public void Add()
        {
            using (HypnOsContext dbContext = new HypnOsContext())
            {
                dbContext.VirtualCenters.Add(this);
                dbContext.SaveChanges();
            }
        }

        /// <summary>
        /// InternetProtocolAddress and Username are inherited from CredentialsWithUrl. All three
        /// names must be non-empty.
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
                case nameof(Username):
                    if (string.IsNullOrEmpty(Username))
                    {
                        error = "*";
                    }

                    break;
            }

            return error;
        }
    }
}

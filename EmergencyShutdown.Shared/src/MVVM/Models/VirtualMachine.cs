/*
 * VirtualMachine is a shutdown target identified by its Uuid. It carries a name, an optional
 * Script and the ShutdownTier it belongs to, and it implements IShutdownObject. The Name and
 * ShutdownTier setters raise PropertyChanged only when the value actually changes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EmergencyShutdown.Shared.MVVM.Utils;
using JetBrains.Annotations;

namespace EmergencyShutdown.Shared.MVVM.Models
{
    [Serializable]
    public class VirtualMachine : NotifyPropertyChanged, IShutdownObject
    {
        private string _name;
        private ShutdownTier _shutdownTier;

        /// <summary>
        /// The Guid is the primary key, so two machines with the same name stay distinct.
        /// </summary>
        [Key]
        [UsedImplicitly]
        public Guid Uuid { get; set; }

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

        public Script Script { get; set; }

        public ShutdownTier ShutdownTier
        {
            get => _shutdownTier;
            // Assigning the same tier again is ignored, so no notification is raised.
            set
            {
                if (_shutdownTier == value)
                {
                    return;
                }

                _shutdownTier = value;
                OnPropertyChanged(nameof(ShutdownTier));
            }
        }
    }
}

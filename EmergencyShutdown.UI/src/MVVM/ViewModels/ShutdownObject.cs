/*
 * Wraps an IShutdownObject with display text and a shutdown state for the UI; only
 * ShutdownPosition raises PropertyChanged, and only when the new value differs, while Reference,
 * Type and Name are plain properties.
 */
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.MVVM.Utils;

namespace EmergencyShutdown.UI.MVVM.ViewModels
{
    class ShutdownObject : NotifyPropertyChanged
    {
        #region Field Members
        private HostShutdownState _shutdownPosition;
        #endregion

        #region Properties
        public IShutdownObject Reference { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }

        public HostShutdownState ShutdownPosition
        {
            get => _shutdownPosition;
            set
            {
                if (value == _shutdownPosition) return;

                _shutdownPosition = value;
                OnPropertyChanged();
            }
        }
        #endregion
    }
}

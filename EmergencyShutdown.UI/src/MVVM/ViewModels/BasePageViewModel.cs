/*
 * Describes one navigation page by its name, image path, enabled flag and selection state; only
 * IsSelected raises a change notification.
 */
namespace EmergencyShutdown.UI.MVVM.ViewModels
{
    using EmergencyShutdown.Shared.MVVM;

    internal class BasePageViewModel : NotifyPropertyChanged, IPageViewModel
    {
        private bool _isSelected;

        public string Name { get; set; }
        public string ImagePath { get; set; }

        public bool IsSelected
        {
            get
            {
                return this._isSelected;
            }

            set
            {
                // Assigning the same value returns early, so bindings get IsSelected notifications
                // only on real changes.
                if (value == this.IsSelected)
                {
                    return;
                }

                this._isSelected = value;
                base.OnPropertyChanged("IsSelected");
            }
        }

        public bool IsEnabled { get; set; } = true;
    }
}

using System.Collections.Generic;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;

namespace EmergencyShutdown.UI.MVVM.ViewModels.Windows
{
    /// <summary>
    /// The virtual machines about to be deleted from the database, shown with their scripts. The
    /// dialog confirms only once ScriptDeletionReviewed is ticked.
    /// </summary>
    internal class WindowVirtualMachineDeletionViewModel : NotifyPropertyChanged
    {
        private bool _scriptDeletionReviewed;

        public List<VirtualMachine> VirtualMachines { get; set; }

        public bool ScriptDeletionReviewed
        {
            get => _scriptDeletionReviewed;
            set
            {
                if (_scriptDeletionReviewed == value)
                {
                    return;
                }

                _scriptDeletionReviewed = value;
                OnPropertyChanged();
            }
        }
    }
}

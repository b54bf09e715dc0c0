/*
 * Holds the text of an RTF document for a window and raises a change notification only when the
 * text actually differs.
 */
using EmergencyShutdown.Shared.MVVM;

namespace EmergencyShutdown.UI.MVVM.ViewModels.Windows
{
    internal class WindowRtfDocumentViewModel : NotifyPropertyChanged
    {
        private string _content;
        public string Content
        {
            get { return _content;}
            set
            {
                if (_content == value)
                {
                    return;
                }

                _content = value;
                OnPropertyChanged();
            }
        }
    }
}

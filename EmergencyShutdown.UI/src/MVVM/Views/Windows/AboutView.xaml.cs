/*
 * Shows the running program's assembly version in VersionText when the window is built.
 */
using System.Reflection;
using System.Windows;

namespace EmergencyShutdown.UI.MVVM.Views.Windows
{
    public partial class AboutView : Window
    {
        public AboutView()
        {
            InitializeComponent();
            VersionText.Text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}

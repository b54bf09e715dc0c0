using System.Windows;
using EmergencyShutdown.Shared;

namespace EmergencyShutdown.UI
{
    /// <summary>
    /// The start: logging, the pipe to the service, then the main window. The strings dictionary is
    /// merged in App.xaml, before this runs.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            LogHandler.Initialize("console.log.config");
            // Application.MainWindow would hide the window class, so it is named in full.
            MVVM.Views.Windows.MainWindow.IpcClient = new IpcClient();
            new MVVM.Views.Windows.MainWindow().Show();
        }
    }
}

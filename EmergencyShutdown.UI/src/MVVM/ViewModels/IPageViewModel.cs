namespace EmergencyShutdown.UI.MVVM.ViewModels
{
    /// <summary>
    /// A navigation page of the main window.
    /// </summary>
    internal interface IPageViewModel
    {
        string Name { get; set; }
        string ImagePath { get; set; }
        bool IsSelected { get; set; }
        bool IsEnabled { get; set; }
    }
}

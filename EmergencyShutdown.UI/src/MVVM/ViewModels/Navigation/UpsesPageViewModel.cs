/*
 * Declares the Upses page view model with no members of its own. Everything it exposes comes from
 * BasePageViewModel.
 */
using System.Windows;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.Database;
using static EmergencyShutdown.Shared.IpcBase.Message;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.vSphere;
using EmergencyShutdown.UI.MVVM.Views.Windows;
using Microsoft.EntityFrameworkCore;

namespace EmergencyShutdown.UI.MVVM.ViewModels.Navigation
{
    internal class UpsesPageViewModel : BasePageViewModel
    {

    }
}

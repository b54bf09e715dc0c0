/*
 * Declares a page view model with no members of its own beyond BasePageViewModel.
 */
using EmergencyShutdown.Shared.Database;
using Microsoft.EntityFrameworkCore;
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.MVVM.Models;

namespace EmergencyShutdown.UI.MVVM.ViewModels.Navigation
{
    internal class ShutdownOrderPageViewModel : BasePageViewModel
    {
    }
}

/*
 * Backs the window that creates or edits a physical host and chooses which UPS units it is
 * assigned to. Setting CurrentPhysicalHost copies the given host's fields into one fixed instance
 * and rebuilds SelectedUpses from that host's UPS assignments. It matches them against the name
 * and id pairs that Upses reads from the main view model's UPS list. The save command turns
 * SelectedUpses back into assignment records and adds or updates the host depending on its id. It
 * then pushes the matching Add or Update over IPC, refreshes the physical hosts page and closes
 * the window passed as parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using static EmergencyShutdown.Shared.IpcBase;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.vSphere;

using EmergencyShutdown.UI.MVVM.Views.Windows;
using ViewModelLocator;
using Message = EmergencyShutdown.Shared.IpcBase.Message;

namespace EmergencyShutdown.UI.MVVM.ViewModels.Windows
{
    internal class WindowPhysicalHostViewModel : NotifyPropertyChanged
    {
        /// <summary>
        /// Kept for the view model's whole life; the setter copies values into it instead of
        /// replacing it, so bindings to this object stay attached.
        /// </summary>
        private readonly PhysicalHost _currentPhysicalHost = new PhysicalHost();
        private ICommand _addOrUpdatePhysicalHostCommand;

        /// <summary>
        /// Reads SelectedUpses, which stays null until CurrentPhysicalHost has been set once, so
        /// that setter must run before this is read or the command executes; with two UPS units
        /// selected this is 2.
        /// </summary>
        public int MaxUpsCapacity => SelectedUpses.Count;
        public PhysicalHost CurrentPhysicalHost
        {
            get => _currentPhysicalHost;
            set
            {
                // A null value keeps the previous field values but still rebuilds the selection
                // and raises the change notification.
                if (value != null)
                {
                    _currentPhysicalHost.PhysicalHostId = value.PhysicalHostId;
                    _currentPhysicalHost.Name = value.Name;
                    _currentPhysicalHost.Notes = value.Notes;
                    _currentPhysicalHost.MinUpsOnline = value.MinUpsOnline;
                    // Taken by reference, so the Clear and Add in the save command change the
                    // assignment collection of the host object that was passed in.
                    _currentPhysicalHost.UpsPhysicalHosts = value.UpsPhysicalHosts;
                    _currentPhysicalHost.IsShuttingDown = value.IsShuttingDown;
                    _currentPhysicalHost.IsShutdownCompleted = value.IsShutdownCompleted;
                }

                // Example: Upses ("A",1),("B",2),("C",3) and assignments with UpsId 3 and 1 give
                // ("A",1),("C",3), in the order of Upses.
                SelectedUpses = Upses.Where(kvp => _currentPhysicalHost.UpsPhysicalHosts
                    .Select(phua => phua.UpsId)
                    .Contains(kvp.Value)).ToList();

                OnPropertyChanged();
            }
        }
        public List<KeyValuePair<string, int>> Upses
        {
            // Builds a new list on every read, with the UPS name as key and UpsId as value.
            get { return ViewModelLocatorResource.MainViewModel.UpsViewModel.Upses.Select(ups => new KeyValuePair<string, int>(ups.Name, ups.UpsId)).ToList(); }
        }
        
        /// <summary>
        /// Raises no change notification when replaced.
        /// </summary>
        public List<KeyValuePair<string, int>> SelectedUpses { get; set; }

        public ICommand AddOrUpdatePhysicalHostCommand
        {
            get
            {
                return _addOrUpdatePhysicalHostCommand ?? (_addOrUpdatePhysicalHostCommand =
                           new RelayCommand(p =>
                           {
                               // Clearing first makes the assignments match the current selection
                               // exactly, so deselected UPS units are dropped.
                               CurrentPhysicalHost.UpsPhysicalHosts.Clear();
                               foreach (KeyValuePair<string, int> h in SelectedUpses)
                               {
                                   // For a new host PhysicalHostId is still zero or less here,
                                   // because Add runs only afterwards.
                                   CurrentPhysicalHost.UpsPhysicalHosts.Add(new PhysicalHostUpsAssignment()
                                   {
                                       PhysicalHostId = CurrentPhysicalHost.PhysicalHostId,
                                       UpsId = h.Value
                                   });
                               }

                               // An id of zero or less marks a host that has not been stored yet.
                               if (CurrentPhysicalHost.PhysicalHostId <= 0)
                               {
                                   CurrentPhysicalHost.Add();
                                   MainWindow.IpcClient.PushMessage(Message.CommandType.Add, CurrentPhysicalHost);
                               }
                               else
                               {
                                   CurrentPhysicalHost.Update(true);
                                   MainWindow.IpcClient.PushMessage(Message.CommandType.Update, CurrentPhysicalHost);
                               }

                               // Refreshes the physical hosts page after the write so it shows the
                               // stored state.
                               ViewModelLocatorResource.MainViewModel.NavigationPhysicalHostsPageViewModel.UpdateFromDatabase();
                               (p as PhysicalHostView)?.Close();
                           },
                                           h => CurrentPhysicalHost != null && CurrentPhysicalHost.IsValid));
            }
        }
    }
}

/*
 * Backs the shutdown-order page. UpdateFromDatabase builds a flat list of ShutdownObject rows:
 * scripts first, host by host in the Pre section, then virtual machines ordered by tier in the
 * Main section. The view reports its multi-selection through SelectionChangedCommand into
 * SelectedShutdownObjects. The delete and tier-change commands act on that selection and can run
 * only while it is non-empty. Deleting removes the selected VMs and their scripts after a
 * confirmation dialog and reloads. Changing the tier writes the changed rows to the database, then
 * pushes VM changes to the session store and the IPC client and copies script tiers into the
 * physical hosts page's in-memory model.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using EmergencyShutdown.Shared.Database;
using static EmergencyShutdown.Shared.IpcBase.Message;
using static EmergencyShutdown.Shared.LogHandler;
using EmergencyShutdown.Shared.MVVM;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.MVVM.Utils;
using EmergencyShutdown.Shared.vSphere;
using EmergencyShutdown.UI.MVVM.ViewModels.Navigation;
using EmergencyShutdown.UI.MVVM.Views.Windows;
using Microsoft.EntityFrameworkCore;
using vim25 = Vim25Api;

namespace EmergencyShutdown.UI.MVVM.ViewModels
{
    internal class ShutdownOrderViewModel : NotifyPropertyChanged
    {
        private ICommand _deleteFromDatabaseCommand;
        private ICommand _changeShutdownTierCommand;
        private ICommand _selectionChangedCommand;
        private ObservableCollection<ShutdownObject> _shutdownObjects;

        public ObservableCollection<ShutdownObject> ShutdownObjects
        {
            get => _shutdownObjects;
            // The collection is replaced as a whole on each reload, and this setter raises the
            // notification so the bound view switches to the new instance.
            private set
            {
                _shutdownObjects = value;
                OnPropertyChanged(nameof(ShutdownObjects));
            }
        }
        /// <summary>
        /// Stays null until the view first reports a selection, which is why both commands'
        /// CanExecute checks test for null before Count.
        /// </summary>
        public IList SelectedShutdownObjects { get; set; }

        public ICommand DeleteFromDatabaseCommand
        {
            get
            {
                return _deleteFromDatabaseCommand ??= new RelayCommand(p =>
                {
                    // ensure only VMs are selected
                    var selectedValues = SelectedShutdownObjects.Cast<ShutdownObject>().ToArray();
                    // A selection containing any script row aborts the whole deletion with a
                    // message box; a mixed selection is not partly deleted.
                    if (selectedValues.Any(shObj => shObj.Reference.GetType() != typeof(VirtualMachine)))
                    {
                        MessageBox.Show(Application.Current.TryFindResource("MessageBoxDeleteScriptsBlocked").ToString(),
                            Application.Current.TryFindResource("MessageBoxDeleteVMsFromDbCaption").ToString(), MessageBoxButton.OK);
                        return;
                    }

                    var vms = selectedValues.Select(shObj => (VirtualMachine)shObj.Reference).ToArray();
                    // The deletion dialog reads its VM list and review flag from the shared view
                    // model in the locator, so both are set before it opens; resetting the flag
                    // keeps an earlier review from carrying over.
                    ViewModelLocator.ViewModelLocatorResource.WindowVirtualMachineDeletionViewModel.VirtualMachines = vms.ToList();
                    ViewModelLocator.ViewModelLocatorResource.WindowVirtualMachineDeletionViewModel.ScriptDeletionReviewed = false;
                    var dialogResult = new VirtualMachineDeletionView {Owner = MainWindow.Instance}.ShowDialog();
                    // A null or false dialog result, meaning the dialog was closed or cancelled,
                    // leaves the database untouched.
                    if (dialogResult == null || !dialogResult.Value)
                    {
                        return;
                    }

                    // This query is deferred and runs when RemoveRange enumerates it; vm.Script is
                    // filled because UpdateFromDatabase loads VMs with Include(i => i.Script).
                    var scriptsToBeRemoved = vms.Where(vm => vm.Script != null).Select(vm => vm.Script);

                    // remove VMs
                    using (var ctx = new HypnOsContext())
                    {
                        // The VMs come from a no-tracking query, so RemoveRange attaches them to
                        // this new context in the Deleted state.
                        ctx.VirtualMachines.RemoveRange(vms);
                        ctx.SaveChanges();
                    }

                    // remove scripts
                    using (var ctx = new HypnOsContext())
                    {
                        // Scripts are removed in a second context after the VM delete has been
                        // saved; if that save throws, the exception leaves the command and the
                        // scripts stay.
                        ctx.Scripts.RemoveRange(scriptsToBeRemoved);
                        ctx.SaveChanges();
                    }

                    // Reloads so the deleted rows disappear from the list.
                    UpdateFromDatabase();
                }, o => SelectedShutdownObjects != null && SelectedShutdownObjects.Count > 0);
            }
        }

        public ICommand SelectionChangedCommand
        {
            get
            {
                return _selectionChangedCommand ??= new RelayCommand(p =>
                {
                    // A parameter that is not a list is ignored, and the previous selection stays
                    // in place.
                    if (!(p is IList i))
                    {
                        return;
                    }
                    
                    SelectedShutdownObjects = i;
                });
            }
        }

        public ICommand ChangeShutdownTierCommand
        {
            get
            {
                return _changeShutdownTierCommand ??= new RelayCommand(p =>
                {
                    try
                    {
                        // change shutdown tier in database
                        using (var ctx = new HypnOsContext())
                        {
                            var affectedTiers = new List<ShutdownTier>();

                            foreach (ShutdownObject shutdownObject in SelectedShutdownObjects)
                            {
                                var currentShutdownTier = shutdownObject.ShutdownPosition.Tier;
                                // The command parameter is the tier to apply; a parameter that is
                                // not a ShutdownTier throws here and ends up in the catch below.
                                var newShutdownTier = (ShutdownTier) p;
                                // Rows already in the target tier are skipped: their row is not
                                // replaced and their entity is not marked modified.
                                if (currentShutdownTier == newShutdownTier)
                                {
                                    continue;
                                }

                                if (affectedTiers.All(x => x != currentShutdownTier))
                                {
                                    affectedTiers.Add(currentShutdownTier);
                                }

                                // The row's position is replaced with a copy carrying the new
                                // tier; State, TierSection and TierSectionState come from the old
                                // position.
                                shutdownObject.ShutdownPosition = new HostShutdownState
                                {
                                    State = shutdownObject.ShutdownPosition.State,
                                    Tier = newShutdownTier,
                                    TierSection = shutdownObject.ShutdownPosition.TierSection,
                                    TierSectionState = shutdownObject.ShutdownPosition.TierSectionState
                                };

                                // The tier is also set on the entity itself, so marking it modified
                                // below persists it; only this entity is attached, not its graph.
                                shutdownObject.Reference.ShutdownTier = newShutdownTier;
                                // Looks up the entity's runtime type; a type other than Script or
                                // VirtualMachine throws KeyNotFoundException before SaveChanges,
                                // so none of this batch's tier changes reach the database.
                                _shutdownTierUpdateActions[shutdownObject.Reference.GetType()](ctx, shutdownObject.Reference);
                            }

                            // One SaveChanges writes every changed row together.
                            ctx.SaveChanges();
                        }

                        // update VM shutdown tier for all relevant/active vSphere sessions
                        foreach (var vm in SelectedShutdownObjects.Cast<ShutdownObject>().Where(shObj => shObj.Reference.GetType() == typeof(VirtualMachine)).Select(vmShObj => (VirtualMachine)vmShObj.Reference))
                        {
                            // inform Service about VM update in database to have it update its session store
                            SessionStore.UpdateShutdownTierForAllActiveSessions(vm);
                            // This loop covers every selected VM, including rows skipped above
                            // because their tier did not change.
                            MainWindow.IpcClient.PushMessage(CommandType.Order, vm);
                        }

                        // update scripts on in memory model
                        foreach (var script in SelectedShutdownObjects
                            .Cast<ShutdownObject>()
                            .Where(shObj => shObj.Reference.GetType() == typeof(Script))
                            .Select(scriptObj => (Script)scriptObj.Reference))
                        {
                            // Script rows come from a no-tracking query and are separate objects
                            // from those on the physical hosts page, so the matching script is
                            // found there by PhysicalHostId and ScriptId.
                            var ph = ViewModelLocator.ViewModelLocatorResource.MainViewModel.NavigationPhysicalHostsPageViewModel.PhysicalHosts
                                .FirstOrDefault(ph => ph.PhysicalHostId == script.PhysicalHost.PhysicalHostId);
                            var sc = ph?.Scripts.FirstOrDefault(sc => sc.ScriptId == script.ScriptId);
                            // A host or script that is not on that page is skipped.
                            if (sc != null)
                            {
                                sc.ShutdownTier = script.ShutdownTier;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // Any failure is logged and swallowed; the steps after the failing one do
                        // not run.
                        Log.Error(e);
                    }
                }, o => SelectedShutdownObjects != null && SelectedShutdownObjects.Count > 0);
            }
        }

        /// <summary>
        /// Entities are loaded with AsNoTracking and stay detached after the context is disposed;
        /// the commands attach them again to new contexts.
        /// </summary>
        public void UpdateFromDatabase()
        {
            using (var ctx = new HypnOsContext())
            {
                var shutdownObjects = new List<ShutdownObject>();

                foreach (var ph in ctx.PhysicalHosts.AsNoTracking().Include(ph => ph.Scripts))
                {
                    if (ph.Scripts.Count == 0)
                    {
                        continue;
                    }

                    // Each script row is named after its host and script path; a host "h1" with
                    // path "stop.cmd" gives "h1 (stop.cmd)".
                    shutdownObjects.AddRange(ph.Scripts.Select(script =>
                        new ShutdownObject
                        {
                            Name = $"{ph.Name} ({script.ScriptPath})",
                            ShutdownPosition = new HostShutdownState
                            {
                                State = HostShutdownState.ShutdownState.Idle,
                                Tier = script.ShutdownTier,
                                TierSection = HostShutdownState.ShutdownTierSection.Pre,
                            },
                            Type = "Script",
                            Reference = script
                        }));
                }

                // Only VMs are sorted, by ascending ShutdownTier in the query; AsEnumerable moves
                // the ShutdownObject projection into memory, after the rows are read.
                var visibleObjects = ctx.VirtualMachines.AsNoTracking().Include(i => i.Script).OrderBy(i => i.ShutdownTier).AsEnumerable().Select(vm =>
                    new ShutdownObject
                    {
                        Name = vm.Name,
                        ShutdownPosition = new HostShutdownState
                        {
                            State = HostShutdownState.ShutdownState.Idle,
                            Tier = vm.ShutdownTier,
                            TierSection = HostShutdownState.ShutdownTierSection.Main,
                        },
                        Type = vm.Script != null ? "VM/Script" : "VM",
                        Reference = vm
                    });

                // Script rows come first, then VM rows; setting a new collection raises a single
                // change notification for the whole list.
                ShutdownObjects = new ObservableCollection<ShutdownObject>(shutdownObjects.Concat(visibleObjects));
            }
        }

        /// <summary>
        /// Maps each entity type to an action that marks the entity Modified in a given context,
        /// attaching it if detached, so all its columns are written on save.
        /// </summary>
        private readonly Dictionary<Type, Action<HypnOsContext, IShutdownObject>> _shutdownTierUpdateActions = new Dictionary<Type, Action<HypnOsContext, IShutdownObject>>
        {
            {typeof(Script), (ctx, script) => ctx.Entry((Script)script).State = EntityState.Modified},
            {typeof(VirtualMachine), (ctx, vm) => ctx.Entry((VirtualMachine)vm).State = EntityState.Modified},
        };
    }
}

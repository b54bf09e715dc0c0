/*
 * Exposes, on the VimService SOAP client, one public event per remote operation (Vffs volumes, NFS
 * users, disk locator LEDs, SSD and local marking, vFlash resources and cache, IP configuration
 * and virtual NIC selection), each with explicit add and remove accessors instead of
 * compiler-generated ones. Each accessor reads its own private delegate field, merges the given
 * handler into it with System.Delegate.Combine or takes it out with System.Delegate.Remove, casts
 * the result back to the event's handler type and stores it in that same field. These fields are
 * the only state the accessors share with the rest of the class. Any code that raises one of these
 * events must check its field for null first: the field is null until a handler is added and
 * becomes null again once the last one is removed.
 */
namespace Vim25Api
{
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public event DestroyVffsCompletedEventHandler DestroyVffsCompleted {
            // Adding the same handler twice puts it in the invocation list twice, so it runs twice
            // each time the event is raised.
            add {
                // When the field is still null, Combine returns the handler itself, so the first
                // subscriber needs no special case; a null value leaves the field as it was. The
                // cast is needed because Combine returns the base Delegate type.
                this.destroyVffsCompleted = ((DestroyVffsCompletedEventHandler)(System.Delegate.Combine(this.destroyVffsCompleted, value)));
            }
            // Removing a handler that was never added is not an error; the field keeps its current
            // list.
            remove {
                // Remove takes out only the last occurrence of the handler, so a handler added
                // twice must be removed twice before it stops running.
                this.destroyVffsCompleted = ((DestroyVffsCompletedEventHandler)(System.Delegate.Remove(this.destroyVffsCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event MountVffsVolumeCompletedEventHandler MountVffsVolumeCompleted {
            add {
                // Combine appends to the end of the list, so handlers run in the order they were
                // added.
                this.mountVffsVolumeCompleted = ((MountVffsVolumeCompletedEventHandler)(System.Delegate.Combine(this.mountVffsVolumeCompleted, value)));
            }
            remove {
                // When this removes the only handler, Remove returns null and the field is back to
                // its unsubscribed state.
                this.mountVffsVolumeCompleted = ((MountVffsVolumeCompletedEventHandler)(System.Delegate.Remove(this.mountVffsVolumeCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event UnmountVffsVolumeCompletedEventHandler UnmountVffsVolumeCompleted {
            add {
                // Delegates are immutable, so Combine builds a new delegate and the assignment
                // replaces the field; a copy of the field taken before this line still holds the
                // old list.
                this.unmountVffsVolumeCompleted = ((UnmountVffsVolumeCompletedEventHandler)(System.Delegate.Combine(this.unmountVffsVolumeCompleted, value)));
            }
            remove {
                // Remove with a null field returns null, so unsubscribing before anyone has
                // subscribed leaves the field null and throws nothing.
                this.unmountVffsVolumeCompleted = ((UnmountVffsVolumeCompletedEventHandler)(System.Delegate.Remove(this.unmountVffsVolumeCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event DeleteVffsVolumeStateCompletedEventHandler DeleteVffsVolumeStateCompleted {
            add {
                // The cast cannot fail here, because both operands are
                // DeleteVffsVolumeStateCompletedEventHandler or null, and Combine returns a
                // delegate of that same type.
                this.deleteVffsVolumeStateCompleted = ((DeleteVffsVolumeStateCompletedEventHandler)(System.Delegate.Combine(this.deleteVffsVolumeStateCompleted, value)));
            }
            remove {
                this.deleteVffsVolumeStateCompleted = ((DeleteVffsVolumeStateCompletedEventHandler)(System.Delegate.Remove(this.deleteVffsVolumeStateCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event RescanVffsCompletedEventHandler RescanVffsCompleted {
            add {
                // Remove matches handlers by target object and method, so the handler must be the
                // same method on the same instance that was added. Two separately written lambdas
                // are in general different handlers.
                this.rescanVffsCompleted = ((RescanVffsCompletedEventHandler)(System.Delegate.Combine(this.rescanVffsCompleted, value)));
            }
            remove {
                this.rescanVffsCompleted = ((RescanVffsCompletedEventHandler)(System.Delegate.Remove(this.rescanVffsCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event QueryAvailableSsdsCompletedEventHandler QueryAvailableSsdsCompleted {
            add {
                // Adding a multicast delegate appends every entry of its invocation list, in its
                // own order.
                this.queryAvailableSsdsCompleted = ((QueryAvailableSsdsCompletedEventHandler)(System.Delegate.Combine(this.queryAvailableSsdsCompleted, value)));
            }
            remove {
                // A multicast value is removed only where its whole invocation list appears as one
                // contiguous run in the field; otherwise the field is left unchanged.
                this.queryAvailableSsdsCompleted = ((QueryAvailableSsdsCompletedEventHandler)(System.Delegate.Remove(this.queryAvailableSsdsCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event SetNFSUserCompletedEventHandler SetNFSUserCompleted {
            add {
                // Combine requires both delegates to be of the same type and throws
                // ArgumentException otherwise; the typed value parameter rules that case out.
                this.setNFSUserCompleted = ((SetNFSUserCompletedEventHandler)(System.Delegate.Combine(this.setNFSUserCompleted, value)));
            }
            remove {
                this.setNFSUserCompleted = ((SetNFSUserCompletedEventHandler)(System.Delegate.Remove(this.setNFSUserCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event ChangeNFSUserPasswordCompletedEventHandler ChangeNFSUserPasswordCompleted {
            add {
                // The read of the field, the Combine and the write back to the field are three
                // separate steps with no lock around them.
                this.changeNFSUserPasswordCompleted = ((ChangeNFSUserPasswordCompletedEventHandler)(System.Delegate.Combine(this.changeNFSUserPasswordCompleted, value)));
            }
            remove {
                this.changeNFSUserPasswordCompleted = ((ChangeNFSUserPasswordCompletedEventHandler)(System.Delegate.Remove(this.changeNFSUserPasswordCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event QueryNFSUserCompletedEventHandler QueryNFSUserCompleted {
            add {
                // A null value passed to Combine returns the field as it was, so adding null
                // changes nothing.
                this.queryNFSUserCompleted = ((QueryNFSUserCompletedEventHandler)(System.Delegate.Combine(this.queryNFSUserCompleted, value)));
            }
            remove {
                this.queryNFSUserCompleted = ((QueryNFSUserCompletedEventHandler)(System.Delegate.Remove(this.queryNFSUserCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event ClearNFSUserCompletedEventHandler ClearNFSUserCompleted {
            add {
                // Each event has its own field, so handlers added here are never run for another
                // operation's completion.
                this.clearNFSUserCompleted = ((ClearNFSUserCompletedEventHandler)(System.Delegate.Combine(this.clearNFSUserCompleted, value)));
            }
            remove {
                this.clearNFSUserCompleted = ((ClearNFSUserCompletedEventHandler)(System.Delegate.Remove(this.clearNFSUserCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event TurnDiskLocatorLedOn_TaskCompletedEventHandler TurnDiskLocatorLedOn_TaskCompleted {
            add {
                // The field for this event is separate from the one for
                // TurnDiskLocatorLedOff_TaskCompleted, so a handler meant for both must be added
                // to each event.
                this.turnDiskLocatorLedOn_TaskCompleted = ((TurnDiskLocatorLedOn_TaskCompletedEventHandler)(System.Delegate.Combine(this.turnDiskLocatorLedOn_TaskCompleted, value)));
            }
            remove {
                this.turnDiskLocatorLedOn_TaskCompleted = ((TurnDiskLocatorLedOn_TaskCompletedEventHandler)(System.Delegate.Remove(this.turnDiskLocatorLedOn_TaskCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event TurnDiskLocatorLedOff_TaskCompletedEventHandler TurnDiskLocatorLedOff_TaskCompleted {
            add {
                this.turnDiskLocatorLedOff_TaskCompleted = ((TurnDiskLocatorLedOff_TaskCompletedEventHandler)(System.Delegate.Combine(this.turnDiskLocatorLedOff_TaskCompleted, value)));
            }
            remove {
                // Removing from this event has no effect on handlers added to
                // TurnDiskLocatorLedOn_TaskCompleted.
                this.turnDiskLocatorLedOff_TaskCompleted = ((TurnDiskLocatorLedOff_TaskCompletedEventHandler)(System.Delegate.Remove(this.turnDiskLocatorLedOff_TaskCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event MarkAsSsd_TaskCompletedEventHandler MarkAsSsd_TaskCompleted {
            add {
                // This is the same Combine-and-store step as for the other events; only the field
                // and the handler type differ.
                this.markAsSsd_TaskCompleted = ((MarkAsSsd_TaskCompletedEventHandler)(System.Delegate.Combine(this.markAsSsd_TaskCompleted, value)));
            }
            remove {
                this.markAsSsd_TaskCompleted = ((MarkAsSsd_TaskCompletedEventHandler)(System.Delegate.Remove(this.markAsSsd_TaskCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event MarkAsNonSsd_TaskCompletedEventHandler MarkAsNonSsd_TaskCompleted {
            add {
                this.markAsNonSsd_TaskCompleted = ((MarkAsNonSsd_TaskCompletedEventHandler)(System.Delegate.Combine(this.markAsNonSsd_TaskCompleted, value)));
            }
            remove {
                // Remove(null) returns the field unchanged, so passing null here is harmless.
                this.markAsNonSsd_TaskCompleted = ((MarkAsNonSsd_TaskCompletedEventHandler)(System.Delegate.Remove(this.markAsNonSsd_TaskCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event MarkAsLocal_TaskCompletedEventHandler MarkAsLocal_TaskCompleted {
            add {
                // The handler type is MarkAsLocal_TaskCompletedEventHandler, so only delegates of
                // that type can be added to this event.
                this.markAsLocal_TaskCompleted = ((MarkAsLocal_TaskCompletedEventHandler)(System.Delegate.Combine(this.markAsLocal_TaskCompleted, value)));
            }
            remove {
                this.markAsLocal_TaskCompleted = ((MarkAsLocal_TaskCompletedEventHandler)(System.Delegate.Remove(this.markAsLocal_TaskCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event MarkAsNonLocal_TaskCompletedEventHandler MarkAsNonLocal_TaskCompleted {
            add {
                // Because the accessors are explicit, a subscriber added here is only stored in
                // the field and is never called on the spot.
                this.markAsNonLocal_TaskCompleted = ((MarkAsNonLocal_TaskCompletedEventHandler)(System.Delegate.Combine(this.markAsNonLocal_TaskCompleted, value)));
            }
            remove {
                this.markAsNonLocal_TaskCompleted = ((MarkAsNonLocal_TaskCompletedEventHandler)(System.Delegate.Remove(this.markAsNonLocal_TaskCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event ConfigureVFlashResourceEx_TaskCompletedEventHandler ConfigureVFlashResourceEx_TaskCompleted {
            add {
                // The event and its field share the ConfigureVFlashResourceEx_Task stem with the
                // synchronous operation name.
                this.configureVFlashResourceEx_TaskCompleted = ((ConfigureVFlashResourceEx_TaskCompletedEventHandler)(System.Delegate.Combine(this.configureVFlashResourceEx_TaskCompleted, value)));
            }
            remove {
                this.configureVFlashResourceEx_TaskCompleted = ((ConfigureVFlashResourceEx_TaskCompletedEventHandler)(System.Delegate.Remove(this.configureVFlashResourceEx_TaskCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event HostConfigureVFlashResourceCompletedEventHandler HostConfigureVFlashResourceCompleted {
            add {
                // HostConfigureVFlashResourceCompleted and ConfigureVFlashResourceEx_TaskCompleted
                // have separate fields, so each event keeps its own list of handlers.
                this.hostConfigureVFlashResourceCompleted = ((HostConfigureVFlashResourceCompletedEventHandler)(System.Delegate.Combine(this.hostConfigureVFlashResourceCompleted, value)));
            }
            remove {
                this.hostConfigureVFlashResourceCompleted = ((HostConfigureVFlashResourceCompletedEventHandler)(System.Delegate.Remove(this.hostConfigureVFlashResourceCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event HostRemoveVFlashResourceCompletedEventHandler HostRemoveVFlashResourceCompleted {
            add {
                this.hostRemoveVFlashResourceCompleted = ((HostRemoveVFlashResourceCompletedEventHandler)(System.Delegate.Combine(this.hostRemoveVFlashResourceCompleted, value)));
            }
            remove {
                // Once the last handler is removed, the field is null again, and the code that
                // raises the event must not call it without checking.
                this.hostRemoveVFlashResourceCompleted = ((HostRemoveVFlashResourceCompletedEventHandler)(System.Delegate.Remove(this.hostRemoveVFlashResourceCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event HostConfigVFlashCacheCompletedEventHandler HostConfigVFlashCacheCompleted {
            add {
                // Handlers for the vFlash cache event are stored apart from those for vFlash
                // resource configuration.
                this.hostConfigVFlashCacheCompleted = ((HostConfigVFlashCacheCompletedEventHandler)(System.Delegate.Combine(this.hostConfigVFlashCacheCompleted, value)));
            }
            remove {
                this.hostConfigVFlashCacheCompleted = ((HostConfigVFlashCacheCompletedEventHandler)(System.Delegate.Remove(this.hostConfigVFlashCacheCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event HostGetVFlashModuleDefaultConfigCompletedEventHandler HostGetVFlashModuleDefaultConfigCompleted {
            add {
                // This Combine-and-store step matches the other events.
                this.hostGetVFlashModuleDefaultConfigCompleted = ((HostGetVFlashModuleDefaultConfigCompletedEventHandler)(System.Delegate.Combine(this.hostGetVFlashModuleDefaultConfigCompleted, value)));
            }
            remove {
                this.hostGetVFlashModuleDefaultConfigCompleted = ((HostGetVFlashModuleDefaultConfigCompletedEventHandler)(System.Delegate.Remove(this.hostGetVFlashModuleDefaultConfigCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event UpdateIpConfigCompletedEventHandler UpdateIpConfigCompleted {
            add {
                // Adding a handler here affects only UpdateIpConfigCompleted; the virtual NIC
                // events below keep their own fields.
                this.updateIpConfigCompleted = ((UpdateIpConfigCompletedEventHandler)(System.Delegate.Combine(this.updateIpConfigCompleted, value)));
            }
            remove {
                this.updateIpConfigCompleted = ((UpdateIpConfigCompletedEventHandler)(System.Delegate.Remove(this.updateIpConfigCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event SelectVnicCompletedEventHandler SelectVnicCompleted {
            add {
                // SelectVnicCompleted and SelectVnicForNicTypeCompleted are separate events, so
                // adding a handler to one does not add it to the other.
                this.selectVnicCompleted = ((SelectVnicCompletedEventHandler)(System.Delegate.Combine(this.selectVnicCompleted, value)));
            }
            remove {
                this.selectVnicCompleted = ((SelectVnicCompletedEventHandler)(System.Delegate.Remove(this.selectVnicCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event DeselectVnicCompletedEventHandler DeselectVnicCompleted {
            add {
                this.deselectVnicCompleted = ((DeselectVnicCompletedEventHandler)(System.Delegate.Combine(this.deselectVnicCompleted, value)));
            }
            remove {
                // Removing from DeselectVnicCompleted does not affect handlers on
                // SelectVnicCompleted.
                this.deselectVnicCompleted = ((DeselectVnicCompletedEventHandler)(System.Delegate.Remove(this.deselectVnicCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event QueryNetConfigCompletedEventHandler QueryNetConfigCompleted {
            add {
                // The field is null until the first handler is added.
                this.queryNetConfigCompleted = ((QueryNetConfigCompletedEventHandler)(System.Delegate.Combine(this.queryNetConfigCompleted, value)));
            }
            remove {
                this.queryNetConfigCompleted = ((QueryNetConfigCompletedEventHandler)(System.Delegate.Remove(this.queryNetConfigCompleted, value)));
            }
        }
        
        /// <remarks/>
        public event SelectVnicForNicTypeCompletedEventHandler SelectVnicForNicTypeCompleted {
            add {
                // This accessor follows the same pattern as all the others: Combine, cast to the
                // event's handler type, then store in the event's own field.
                this.selectVnicForNicTypeCompleted = ((SelectVnicForNicTypeCompletedEventHandler)(System.Delegate.Combine(this.selectVnicForNicTypeCompleted, value)));
            }
            remove {
                // Remove returns null once the last handler is gone, which puts this event back to
                // having no subscribers.
                this.selectVnicForNicTypeCompleted = ((SelectVnicForNicTypeCompletedEventHandler)(System.Delegate.Remove(this.selectVnicForNicTypeCompleted, value)));
            }
        }
    }
}

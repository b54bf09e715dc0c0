/*
 * Declares, as part of the SOAP client class VimService, a set of public completion events whose
 * add and remove accessors update each event's private delegate field without taking a lock. Every
 * accessor runs the same loop: read the field, build a new invocation list with Delegate.Combine
 * or Delegate.Remove, and publish it with Interlocked.CompareExchange only if the field still
 * holds the list that was read. If another thread changed the field in between, the loop retries
 * from the newer value, so concurrent subscriptions and unsubscriptions do not overwrite one
 * another. The events share no state, each accessor pair touches only its own field, and no order
 * of calls is required between them.
 */
namespace Vim25Api {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Subscribers to ComputeDiskPartitionInfoCompleted are kept in the field
        /// computeDiskPartitionInfoCompleted. Both accessors replace that field with a whole new
        /// delegate rather than changing it, because delegate invocation lists are immutable.
        /// </summary>
        public event ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompleted {
            add {
                // Snapshot of the current list. It may already be stale by the time the
                // compare-and-swap runs, so it serves only as the starting point for the loop.
                ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompletedCopy = this.computeDiskPartitionInfoCompleted;
                // Candidate list to publish, rebuilt on every pass from the latest snapshot.
                ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompleted2;
                // Comparand: the exact object the candidate was built from. The swap succeeds only
                // if the field still references this same object.
                ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompleted3;
                // A do-while makes at least one publish attempt, even on an uncontended call.
                do {
                    ComputeDiskPartitionInfoCompleted3 = ComputeDiskPartitionInfoCompletedCopy;
                    // Delegate.Combine appends value after the existing handlers, so handlers are
                    // listed in subscription order. When the field is null it returns value
                    // itself, making the first subscriber the whole list. The cast cannot fail
                    // because both operands share this delegate type.
                    ComputeDiskPartitionInfoCompleted2 = ((ComputeDiskPartitionInfoCompletedEventHandler)(System.Delegate.Combine(ComputeDiskPartitionInfoCompleted3, value)));
                    // CompareExchange writes the candidate only when the field still references
                    // the comparand, and in every case returns what the field held before. That
                    // return value drives the loop test and, on failure, becomes the next
                    // snapshot.
                    ComputeDiskPartitionInfoCompletedCopy = System.Threading.Interlocked.CompareExchange<ComputeDiskPartitionInfoCompletedEventHandler>(ref this.computeDiskPartitionInfoCompleted, ComputeDiskPartitionInfoCompleted2, ComputeDiskPartitionInfoCompleted3);
                }
                while (((object)ComputeDiskPartitionInfoCompletedCopy != (object)ComputeDiskPartitionInfoCompleted3));
            }
            // Unsubscription mirrors the add accessor, but builds the new list with
            // Delegate.Remove while keeping the same snapshot, candidate and comparand roles.
            remove {
                ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompletedCopy = this.computeDiskPartitionInfoCompleted;
                ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompleted2;
                ComputeDiskPartitionInfoCompletedEventHandler ComputeDiskPartitionInfoCompleted3;
                do {
                    ComputeDiskPartitionInfoCompleted3 = ComputeDiskPartitionInfoCompletedCopy;
                    // Delegate.Remove drops the last occurrence of value, so removing A from A, B,
                    // A yields A, B. If value is absent, the original reference comes back
                    // unchanged, the swap stores the same object, and the loop ends at once.
                    ComputeDiskPartitionInfoCompleted2 = ((ComputeDiskPartitionInfoCompletedEventHandler)(System.Delegate.Remove(ComputeDiskPartitionInfoCompleted3, value)));
                    // A failed swap here means another thread added or removed a handler in the
                    // meantime. The loop then retries Remove against that newer list, so the other
                    // thread's change is kept.
                    ComputeDiskPartitionInfoCompletedCopy = System.Threading.Interlocked.CompareExchange<ComputeDiskPartitionInfoCompletedEventHandler>(ref this.computeDiskPartitionInfoCompleted, ComputeDiskPartitionInfoCompleted2, ComputeDiskPartitionInfoCompleted3);
                }
                while (((object)ComputeDiskPartitionInfoCompletedCopy != (object)ComputeDiskPartitionInfoCompleted3));
            }
        }
        
        /// <summary>
        /// Same lock-free scheme, applied to computeDiskPartitionInfoForResizeCompleted. That field
        /// is independent of the others, so contention on one event never forces retries on
        /// another.
        /// </summary>
        public event ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompleted {
            add {
                ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompletedCopy = this.computeDiskPartitionInfoForResizeCompleted;
                ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompleted2;
                ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompleted3;
                do {
                    ComputeDiskPartitionInfoForResizeCompleted3 = ComputeDiskPartitionInfoForResizeCompletedCopy;
                    // Adding a null handler does nothing: Combine returns the current list
                    // unchanged, CompareExchange writes back the identical reference, and the loop
                    // exits on its first pass.
                    ComputeDiskPartitionInfoForResizeCompleted2 = ((ComputeDiskPartitionInfoForResizeCompletedEventHandler)(System.Delegate.Combine(ComputeDiskPartitionInfoForResizeCompleted3, value)));
                    // Worked case: thread one reads A, B and builds A, B, C, but thread two
                    // publishes A, B, D first. The swap fails and returns A, B, D; the loop
                    // rebuilds A, B, D, C, and the second attempt succeeds with both new handlers
                    // kept.
                    ComputeDiskPartitionInfoForResizeCompletedCopy = System.Threading.Interlocked.CompareExchange<ComputeDiskPartitionInfoForResizeCompletedEventHandler>(ref this.computeDiskPartitionInfoForResizeCompleted, ComputeDiskPartitionInfoForResizeCompleted2, ComputeDiskPartitionInfoForResizeCompleted3);
                }
                while (((object)ComputeDiskPartitionInfoForResizeCompletedCopy != (object)ComputeDiskPartitionInfoForResizeCompleted3));
            }
            // Removing the only subscriber leaves the field null rather than holding an empty
            // delegate, because Delegate.Remove returns null when nothing remains.
            remove {
                ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompletedCopy = this.computeDiskPartitionInfoForResizeCompleted;
                ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompleted2;
                ComputeDiskPartitionInfoForResizeCompletedEventHandler ComputeDiskPartitionInfoForResizeCompleted3;
                do {
                    ComputeDiskPartitionInfoForResizeCompleted3 = ComputeDiskPartitionInfoForResizeCompletedCopy;
                    // When the field is already null, Remove returns null and the swap stores null
                    // again. Unsubscribing from an event with no subscribers therefore changes
                    // nothing and throws nothing.
                    ComputeDiskPartitionInfoForResizeCompleted2 = ((ComputeDiskPartitionInfoForResizeCompletedEventHandler)(System.Delegate.Remove(ComputeDiskPartitionInfoForResizeCompleted3, value)));
                    ComputeDiskPartitionInfoForResizeCompletedCopy = System.Threading.Interlocked.CompareExchange<ComputeDiskPartitionInfoForResizeCompletedEventHandler>(ref this.computeDiskPartitionInfoForResizeCompleted, ComputeDiskPartitionInfoForResizeCompleted2, ComputeDiskPartitionInfoForResizeCompleted3);
                }
                while (((object)ComputeDiskPartitionInfoForResizeCompletedCopy != (object)ComputeDiskPartitionInfoForResizeCompleted3));
            }
        }
        
        /// <summary>
        /// Subscriptions to UpdateDiskPartitionsCompleted live in updateDiskPartitionsCompleted and
        /// go through the same compare-and-swap loop.
        /// </summary>
        public event UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompleted {
            add {
                // The field is read once outside the loop, so later passes reuse the value
                // CompareExchange returned instead of reading the field again.
                UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompletedCopy = this.updateDiskPartitionsCompleted;
                UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompleted2;
                UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompleted3;
                do {
                    UpdateDiskPartitionsCompleted3 = UpdateDiskPartitionsCompletedCopy;
                    // Subscribing the same handler twice is allowed. Combine appends a second
                    // copy, and the handler stays in the list until it has been removed twice.
                    UpdateDiskPartitionsCompleted2 = ((UpdateDiskPartitionsCompletedEventHandler)(System.Delegate.Combine(UpdateDiskPartitionsCompleted3, value)));
                    // Without this conditional swap, two threads that both read the list A and
                    // each appended a handler would each write A plus their own handler. Whichever
                    // wrote last would silently discard the other's subscription.
                    UpdateDiskPartitionsCompletedCopy = System.Threading.Interlocked.CompareExchange<UpdateDiskPartitionsCompletedEventHandler>(ref this.updateDiskPartitionsCompleted, UpdateDiskPartitionsCompleted2, UpdateDiskPartitionsCompleted3);
                }
                while (((object)UpdateDiskPartitionsCompletedCopy != (object)UpdateDiskPartitionsCompleted3));
            }
            remove {
                UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompletedCopy = this.updateDiskPartitionsCompleted;
                UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompleted2;
                UpdateDiskPartitionsCompletedEventHandler UpdateDiskPartitionsCompleted3;
                do {
                    UpdateDiskPartitionsCompleted3 = UpdateDiskPartitionsCompletedCopy;
                    // With a handler H subscribed twice, one removal drops only the later copy: A,
                    // H, B, H becomes A, H, B, and H stays subscribed once.
                    UpdateDiskPartitionsCompleted2 = ((UpdateDiskPartitionsCompletedEventHandler)(System.Delegate.Remove(UpdateDiskPartitionsCompleted3, value)));
                    // The retry must rebuild the candidate from the returned value. Republishing a
                    // candidate computed from the stale snapshot would erase whatever the other
                    // thread just changed.
                    UpdateDiskPartitionsCompletedCopy = System.Threading.Interlocked.CompareExchange<UpdateDiskPartitionsCompletedEventHandler>(ref this.updateDiskPartitionsCompleted, UpdateDiskPartitionsCompleted2, UpdateDiskPartitionsCompleted3);
                }
                while (((object)UpdateDiskPartitionsCompletedCopy != (object)UpdateDiskPartitionsCompleted3));
            }
        }
        
        /// <summary>
        /// FormatVmfsCompleted keeps its handlers in formatVmfsCompleted. Subscribing and
        /// unsubscribing never wait on a lock; under contention the only cost is rebuilding the
        /// list once per retry.
        /// </summary>
        public event FormatVmfsCompletedEventHandler FormatVmfsCompleted {
            add {
                FormatVmfsCompletedEventHandler FormatVmfsCompletedCopy = this.formatVmfsCompleted;
                FormatVmfsCompletedEventHandler FormatVmfsCompleted2;
                FormatVmfsCompletedEventHandler FormatVmfsCompleted3;
                do {
                    FormatVmfsCompleted3 = FormatVmfsCompletedCopy;
                    // Combine allocates a new invocation list instead of editing the old one, so
                    // any reference to the previous list held elsewhere still sees exactly the
                    // handlers it had.
                    FormatVmfsCompleted2 = ((FormatVmfsCompletedEventHandler)(System.Delegate.Combine(FormatVmfsCompleted3, value)));
                    // The test inside CompareExchange compares object identity. A different list
                    // containing the same handlers does not count as a match.
                    FormatVmfsCompletedCopy = System.Threading.Interlocked.CompareExchange<FormatVmfsCompletedEventHandler>(ref this.formatVmfsCompleted, FormatVmfsCompleted2, FormatVmfsCompleted3);
                }
                while (((object)FormatVmfsCompletedCopy != (object)FormatVmfsCompleted3));
            }
            // Removing a handler that was never subscribed is tolerated and leaves the event as it
            // was.
            remove {
                FormatVmfsCompletedEventHandler FormatVmfsCompletedCopy = this.formatVmfsCompleted;
                FormatVmfsCompletedEventHandler FormatVmfsCompleted2;
                FormatVmfsCompletedEventHandler FormatVmfsCompleted3;
                do {
                    FormatVmfsCompleted3 = FormatVmfsCompletedCopy;
                    // When value is itself a multicast delegate, Remove deletes it only where its
                    // whole invocation list appears as a contiguous run. Removing B, C from A, B,
                    // C, D gives A, D, while removing C, B leaves the list unchanged.
                    FormatVmfsCompleted2 = ((FormatVmfsCompletedEventHandler)(System.Delegate.Remove(FormatVmfsCompleted3, value)));
                    FormatVmfsCompletedCopy = System.Threading.Interlocked.CompareExchange<FormatVmfsCompletedEventHandler>(ref this.formatVmfsCompleted, FormatVmfsCompleted2, FormatVmfsCompleted3);
                }
                while (((object)FormatVmfsCompletedCopy != (object)FormatVmfsCompleted3));
            }
        }
        
        /// <summary>
        /// MountVmfsVolumeCompleted follows the same pattern over the mountVmfsVolumeCompleted
        /// field.
        /// </summary>
        public event MountVmfsVolumeCompletedEventHandler MountVmfsVolumeCompleted {
            add {
                // This read is not synchronised with any writer. Correctness comes from the later
                // swap detecting that the read went stale, not from the read itself.
                MountVmfsVolumeCompletedEventHandler MountVmfsVolumeCompletedCopy = this.mountVmfsVolumeCompleted;
                MountVmfsVolumeCompletedEventHandler MountVmfsVolumeCompleted2;
                MountVmfsVolumeCompletedEventHandler MountVmfsVolumeCompleted3;
                do {
                    // The comparand is refreshed at the top of every pass, so candidate and
                    // comparand always come from the same snapshot.
                    MountVmfsVolumeCompleted3 = MountVmfsVolumeCompletedCopy;
                    MountVmfsVolumeCompleted2 = ((MountVmfsVolumeCompletedEventHandler)(System.Delegate.Combine(MountVmfsVolumeCompleted3, value)));
                    // There is no retry limit. A pass fails only when the field changed after its
                    // snapshot was taken.
                    MountVmfsVolumeCompletedCopy = System.Threading.Interlocked.CompareExchange<MountVmfsVolumeCompletedEventHandler>(ref this.mountVmfsVolumeCompleted, MountVmfsVolumeCompleted2, MountVmfsVolumeCompleted3);
                }
                while (((object)MountVmfsVolumeCompletedCopy != (object)MountVmfsVolumeCompleted3));
            }
            // This accessor and the add accessor above may run at the same time on different
            // threads. Whichever swap lands second simply retries on the result of the first.
            remove {
                MountVmfsVolumeCompletedEventHandler MountVmfsVolumeCompletedCopy = this.mountVmfsVolumeCompleted;
                MountVmfsVolumeCompletedEventHandler MountVmfsVolumeCompleted2;
                MountVmfsVolumeCompletedEventHandler MountVmfsVolumeCompleted3;
                do {
                    MountVmfsVolumeCompleted3 = MountVmfsVolumeCompletedCopy;
                    // Example: with A, B subscribed, removing A while another thread adds C may
                    // first build B, fail because the field became A, B, C, then rebuild B, C and
                    // succeed.
                    MountVmfsVolumeCompleted2 = ((MountVmfsVolumeCompletedEventHandler)(System.Delegate.Remove(MountVmfsVolumeCompleted3, value)));
                    MountVmfsVolumeCompletedCopy = System.Threading.Interlocked.CompareExchange<MountVmfsVolumeCompletedEventHandler>(ref this.mountVmfsVolumeCompleted, MountVmfsVolumeCompleted2, MountVmfsVolumeCompleted3);
                }
                while (((object)MountVmfsVolumeCompletedCopy != (object)MountVmfsVolumeCompleted3));
            }
        }
        
        /// <summary>
        /// UnmountVmfsVolumeCompleted stores its handlers in unmountVmfsVolumeCompleted, updated by
        /// the same lock-free accessors.
        /// </summary>
        public event UnmountVmfsVolumeCompletedEventHandler UnmountVmfsVolumeCompleted {
            add {
                UnmountVmfsVolumeCompletedEventHandler UnmountVmfsVolumeCompletedCopy = this.unmountVmfsVolumeCompleted;
                UnmountVmfsVolumeCompletedEventHandler UnmountVmfsVolumeCompleted2;
                UnmountVmfsVolumeCompletedEventHandler UnmountVmfsVolumeCompleted3;
                do {
                    UnmountVmfsVolumeCompleted3 = UnmountVmfsVolumeCompletedCopy;
                    // Combining onto a null field returns value itself, so after the first
                    // subscription the field references the caller's own delegate instance.
                    UnmountVmfsVolumeCompleted2 = ((UnmountVmfsVolumeCompletedEventHandler)(System.Delegate.Combine(UnmountVmfsVolumeCompleted3, value)));
                    // Exit relies on the returned value being the very object used as comparand.
                    // The casts to object in the loop test force a reference comparison, because
                    // == on delegate types compares invocation lists by value. A value test could
                    // report equal for a structurally identical list another thread just
                    // published, ending the loop even though this candidate was never stored.
                    UnmountVmfsVolumeCompletedCopy = System.Threading.Interlocked.CompareExchange<UnmountVmfsVolumeCompletedEventHandler>(ref this.unmountVmfsVolumeCompleted, UnmountVmfsVolumeCompleted2, UnmountVmfsVolumeCompleted3);
                }
                while (((object)UnmountVmfsVolumeCompletedCopy != (object)UnmountVmfsVolumeCompleted3));
            }
            // Delegate.Remove matches handlers by delegate equality, meaning the same target
            // object and method, not by the identity of the delegate instance passed in.
            remove {
                UnmountVmfsVolumeCompletedEventHandler UnmountVmfsVolumeCompletedCopy = this.unmountVmfsVolumeCompleted;
                UnmountVmfsVolumeCompletedEventHandler UnmountVmfsVolumeCompleted2;
                UnmountVmfsVolumeCompletedEventHandler UnmountVmfsVolumeCompleted3;
                do {
                    UnmountVmfsVolumeCompleted3 = UnmountVmfsVolumeCompletedCopy;
                    // A handler created anew for the same method and target, such as a second
                    // method-group conversion, therefore removes an earlier subscription just as
                    // the original instance would.
                    UnmountVmfsVolumeCompleted2 = ((UnmountVmfsVolumeCompletedEventHandler)(System.Delegate.Remove(UnmountVmfsVolumeCompleted3, value)));
                    UnmountVmfsVolumeCompletedCopy = System.Threading.Interlocked.CompareExchange<UnmountVmfsVolumeCompletedEventHandler>(ref this.unmountVmfsVolumeCompleted, UnmountVmfsVolumeCompleted2, UnmountVmfsVolumeCompleted3);
                }
                while (((object)UnmountVmfsVolumeCompletedCopy != (object)UnmountVmfsVolumeCompleted3));
            }
        }
        
        /// <summary>
        /// UnmountVmfsVolumeEx_TaskCompleted uses the same compare-and-swap accessors over its
        /// field unmountVmfsVolumeEx_TaskCompleted.
        /// </summary>
        public event UnmountVmfsVolumeEx_TaskCompletedEventHandler UnmountVmfsVolumeEx_TaskCompleted {
            add {
                UnmountVmfsVolumeEx_TaskCompletedEventHandler UnmountVmfsVolumeEx_TaskCompletedCopy = this.unmountVmfsVolumeEx_TaskCompleted;
                UnmountVmfsVolumeEx_TaskCompletedEventHandler UnmountVmfsVolumeEx_TaskCompleted2;
                UnmountVmfsVolumeEx_TaskCompletedEventHandler UnmountVmfsVolumeEx_TaskCompleted3;
                do {
                    // If a concurrent writer intervened, this assignment adopts the list that
                    // writer published, so the next Combine starts from it.
                    UnmountVmfsVolumeEx_TaskCompleted3 = UnmountVmfsVolumeEx_TaskCompletedCopy;
                    UnmountVmfsVolumeEx_TaskCompleted2 = ((UnmountVmfsVolumeEx_TaskCompletedEventHandler)(System.Delegate.Combine(UnmountVmfsVolumeEx_TaskCompleted3, value)));
                    // A successful swap publishes the whole new list in one atomic reference
                    // write. No reader of the field can observe a half-built list.
                    UnmountVmfsVolumeEx_TaskCompletedCopy = System.Threading.Interlocked.CompareExchange<UnmountVmfsVolumeEx_TaskCompletedEventHandler>(ref this.unmountVmfsVolumeEx_TaskCompleted, UnmountVmfsVolumeEx_TaskCompleted2, UnmountVmfsVolumeEx_TaskCompleted3);
                }
                while (((object)UnmountVmfsVolumeEx_TaskCompletedCopy != (object)UnmountVmfsVolumeEx_TaskCompleted3));
            }
            // Once the handler is gone, repeating the removal finds nothing to remove and leaves
            // the field untouched.
            remove {
                UnmountVmfsVolumeEx_TaskCompletedEventHandler UnmountVmfsVolumeEx_TaskCompletedCopy = this.unmountVmfsVolumeEx_TaskCompleted;
                UnmountVmfsVolumeEx_TaskCompletedEventHandler UnmountVmfsVolumeEx_TaskCompleted2;
                UnmountVmfsVolumeEx_TaskCompletedEventHandler UnmountVmfsVolumeEx_TaskCompleted3;
                do {
                    UnmountVmfsVolumeEx_TaskCompleted3 = UnmountVmfsVolumeEx_TaskCompletedCopy;
                    // Remove returns null rather than an empty list whenever the removal empties
                    // it, so null is the only representation of having no subscribers.
                    UnmountVmfsVolumeEx_TaskCompleted2 = ((UnmountVmfsVolumeEx_TaskCompletedEventHandler)(System.Delegate.Remove(UnmountVmfsVolumeEx_TaskCompleted3, value)));
                    UnmountVmfsVolumeEx_TaskCompletedCopy = System.Threading.Interlocked.CompareExchange<UnmountVmfsVolumeEx_TaskCompletedEventHandler>(ref this.unmountVmfsVolumeEx_TaskCompleted, UnmountVmfsVolumeEx_TaskCompleted2, UnmountVmfsVolumeEx_TaskCompleted3);
                }
                while (((object)UnmountVmfsVolumeEx_TaskCompletedCopy != (object)UnmountVmfsVolumeEx_TaskCompleted3));
            }
        }
        
        /// <summary>
        /// MountVmfsVolumeEx_TaskCompleted manages the mountVmfsVolumeEx_TaskCompleted field the
        /// same way.
        /// </summary>
        public event MountVmfsVolumeEx_TaskCompletedEventHandler MountVmfsVolumeEx_TaskCompleted {
            add {
                // Local copies are needed because Combine and Remove work on values. Reading the
                // field again between building and swapping would race with other writers.
                MountVmfsVolumeEx_TaskCompletedEventHandler MountVmfsVolumeEx_TaskCompletedCopy = this.mountVmfsVolumeEx_TaskCompleted;
                MountVmfsVolumeEx_TaskCompletedEventHandler MountVmfsVolumeEx_TaskCompleted2;
                MountVmfsVolumeEx_TaskCompletedEventHandler MountVmfsVolumeEx_TaskCompleted3;
                do {
                    MountVmfsVolumeEx_TaskCompleted3 = MountVmfsVolumeEx_TaskCompletedCopy;
                    // Each retry allocates a fresh combined list. Under heavy concurrent
                    // subscription, the discarded candidates are left for garbage collection.
                    MountVmfsVolumeEx_TaskCompleted2 = ((MountVmfsVolumeEx_TaskCompletedEventHandler)(System.Delegate.Combine(MountVmfsVolumeEx_TaskCompleted3, value)));
                    // Argument order matters: the field by reference, then the value to store,
                    // then the value expected. Swapping the last two would publish the old list
                    // and drop the new handler.
                    MountVmfsVolumeEx_TaskCompletedCopy = System.Threading.Interlocked.CompareExchange<MountVmfsVolumeEx_TaskCompletedEventHandler>(ref this.mountVmfsVolumeEx_TaskCompleted, MountVmfsVolumeEx_TaskCompleted2, MountVmfsVolumeEx_TaskCompleted3);
                }
                while (((object)MountVmfsVolumeEx_TaskCompletedCopy != (object)MountVmfsVolumeEx_TaskCompleted3));
            }
            // This accessor can shorten the list but never reorders the surviving handlers.
            remove {
                MountVmfsVolumeEx_TaskCompletedEventHandler MountVmfsVolumeEx_TaskCompletedCopy = this.mountVmfsVolumeEx_TaskCompleted;
                MountVmfsVolumeEx_TaskCompletedEventHandler MountVmfsVolumeEx_TaskCompleted2;
                MountVmfsVolumeEx_TaskCompletedEventHandler MountVmfsVolumeEx_TaskCompleted3;
                do {
                    MountVmfsVolumeEx_TaskCompleted3 = MountVmfsVolumeEx_TaskCompletedCopy;
                    // Example: removing B from A, B, C gives A, C, with A still ahead of C.
                    MountVmfsVolumeEx_TaskCompleted2 = ((MountVmfsVolumeEx_TaskCompletedEventHandler)(System.Delegate.Remove(MountVmfsVolumeEx_TaskCompleted3, value)));
                    MountVmfsVolumeEx_TaskCompletedCopy = System.Threading.Interlocked.CompareExchange<MountVmfsVolumeEx_TaskCompletedEventHandler>(ref this.mountVmfsVolumeEx_TaskCompleted, MountVmfsVolumeEx_TaskCompleted2, MountVmfsVolumeEx_TaskCompleted3);
                }
                while (((object)MountVmfsVolumeEx_TaskCompletedCopy != (object)MountVmfsVolumeEx_TaskCompleted3));
            }
        }
        
        /// <summary>
        /// UnmapVmfsVolumeEx_TaskCompleted applies the same scheme to
        /// unmapVmfsVolumeEx_TaskCompleted.
        /// </summary>
        public event UnmapVmfsVolumeEx_TaskCompletedEventHandler UnmapVmfsVolumeEx_TaskCompleted {
            add {
                UnmapVmfsVolumeEx_TaskCompletedEventHandler UnmapVmfsVolumeEx_TaskCompletedCopy = this.unmapVmfsVolumeEx_TaskCompleted;
                UnmapVmfsVolumeEx_TaskCompletedEventHandler UnmapVmfsVolumeEx_TaskCompleted2;
                UnmapVmfsVolumeEx_TaskCompletedEventHandler UnmapVmfsVolumeEx_TaskCompleted3;
                do {
                    UnmapVmfsVolumeEx_TaskCompleted3 = UnmapVmfsVolumeEx_TaskCompletedCopy;
                    // Passing a multicast delegate as value appends all of its handlers in their
                    // own order: A, B plus C, D yields A, B, C, D.
                    UnmapVmfsVolumeEx_TaskCompleted2 = ((UnmapVmfsVolumeEx_TaskCompletedEventHandler)(System.Delegate.Combine(UnmapVmfsVolumeEx_TaskCompleted3, value)));
                    // On success the return equals the comparand, so the loop test sees identical
                    // references and stops after one pass.
                    UnmapVmfsVolumeEx_TaskCompletedCopy = System.Threading.Interlocked.CompareExchange<UnmapVmfsVolumeEx_TaskCompletedEventHandler>(ref this.unmapVmfsVolumeEx_TaskCompleted, UnmapVmfsVolumeEx_TaskCompleted2, UnmapVmfsVolumeEx_TaskCompleted3);
                }
                while (((object)UnmapVmfsVolumeEx_TaskCompletedCopy != (object)UnmapVmfsVolumeEx_TaskCompleted3));
            }
            // Unsubscription from this event follows the removal loop used by every other event in
            // this class.
            remove {
                UnmapVmfsVolumeEx_TaskCompletedEventHandler UnmapVmfsVolumeEx_TaskCompletedCopy = this.unmapVmfsVolumeEx_TaskCompleted;
                UnmapVmfsVolumeEx_TaskCompletedEventHandler UnmapVmfsVolumeEx_TaskCompleted2;
                UnmapVmfsVolumeEx_TaskCompletedEventHandler UnmapVmfsVolumeEx_TaskCompleted3;
                do {
                    UnmapVmfsVolumeEx_TaskCompleted3 = UnmapVmfsVolumeEx_TaskCompletedCopy;
                    // Remove finds handlers by delegate equality, while the loop test compares
                    // references. The two notions of equality serve different purposes here and
                    // cannot be swapped for each other.
                    UnmapVmfsVolumeEx_TaskCompleted2 = ((UnmapVmfsVolumeEx_TaskCompletedEventHandler)(System.Delegate.Remove(UnmapVmfsVolumeEx_TaskCompleted3, value)));
                    UnmapVmfsVolumeEx_TaskCompletedCopy = System.Threading.Interlocked.CompareExchange<UnmapVmfsVolumeEx_TaskCompletedEventHandler>(ref this.unmapVmfsVolumeEx_TaskCompleted, UnmapVmfsVolumeEx_TaskCompleted2, UnmapVmfsVolumeEx_TaskCompleted3);
                }
                while (((object)UnmapVmfsVolumeEx_TaskCompletedCopy != (object)UnmapVmfsVolumeEx_TaskCompleted3));
            }
        }
        
        /// <summary>
        /// DeleteVmfsVolumeStateCompleted keeps its subscribers in deleteVmfsVolumeStateCompleted.
        /// </summary>
        public event DeleteVmfsVolumeStateCompletedEventHandler DeleteVmfsVolumeStateCompleted {
            add {
                DeleteVmfsVolumeStateCompletedEventHandler DeleteVmfsVolumeStateCompletedCopy = this.deleteVmfsVolumeStateCompleted;
                DeleteVmfsVolumeStateCompletedEventHandler DeleteVmfsVolumeStateCompleted2;
                DeleteVmfsVolumeStateCompletedEventHandler DeleteVmfsVolumeStateCompleted3;
                do {
                    DeleteVmfsVolumeStateCompleted3 = DeleteVmfsVolumeStateCompletedCopy;
                    // Combine throws if the two delegates differ in type, but both operands here
                    // have the event's handler type, so that case cannot arise.
                    DeleteVmfsVolumeStateCompleted2 = ((DeleteVmfsVolumeStateCompletedEventHandler)(System.Delegate.Combine(DeleteVmfsVolumeStateCompleted3, value)));
                    // Contention example: three threads adding X, Y and Z to an empty field each
                    // build a one-handler list. Only one swap succeeds per round and the others
                    // rebuild, so all three end up listed in the order their swaps landed.
                    DeleteVmfsVolumeStateCompletedCopy = System.Threading.Interlocked.CompareExchange<DeleteVmfsVolumeStateCompletedEventHandler>(ref this.deleteVmfsVolumeStateCompleted, DeleteVmfsVolumeStateCompleted2, DeleteVmfsVolumeStateCompleted3);
                }
                while (((object)DeleteVmfsVolumeStateCompletedCopy != (object)DeleteVmfsVolumeStateCompleted3));
            }
            // Two unsubscribes of different handlers racing each other also converge: each retry
            // removes its own handler from whatever the other left.
            remove {
                DeleteVmfsVolumeStateCompletedEventHandler DeleteVmfsVolumeStateCompletedCopy = this.deleteVmfsVolumeStateCompleted;
                DeleteVmfsVolumeStateCompletedEventHandler DeleteVmfsVolumeStateCompleted2;
                DeleteVmfsVolumeStateCompletedEventHandler DeleteVmfsVolumeStateCompleted3;
                do {
                    DeleteVmfsVolumeStateCompleted3 = DeleteVmfsVolumeStateCompletedCopy;
                    // Removing either handler from A, B yields a single-handler delegate, and
                    // removing that last one yields null.
                    DeleteVmfsVolumeStateCompleted2 = ((DeleteVmfsVolumeStateCompletedEventHandler)(System.Delegate.Remove(DeleteVmfsVolumeStateCompleted3, value)));
                    DeleteVmfsVolumeStateCompletedCopy = System.Threading.Interlocked.CompareExchange<DeleteVmfsVolumeStateCompletedEventHandler>(ref this.deleteVmfsVolumeStateCompleted, DeleteVmfsVolumeStateCompleted2, DeleteVmfsVolumeStateCompleted3);
                }
                while (((object)DeleteVmfsVolumeStateCompletedCopy != (object)DeleteVmfsVolumeStateCompleted3));
            }
        }
        
        /// <summary>
        /// RescanVmfsCompleted uses the rescanVmfsCompleted field with the same accessors.
        /// </summary>
        public event RescanVmfsCompletedEventHandler RescanVmfsCompleted {
            add {
                RescanVmfsCompletedEventHandler RescanVmfsCompletedCopy = this.rescanVmfsCompleted;
                RescanVmfsCompletedEventHandler RescanVmfsCompleted2;
                RescanVmfsCompletedEventHandler RescanVmfsCompleted3;
                do {
                    RescanVmfsCompleted3 = RescanVmfsCompletedCopy;
                    // When value is null, the field keeps its current reference. Subscribing null
                    // neither adds an entry nor clears existing handlers.
                    RescanVmfsCompleted2 = ((RescanVmfsCompletedEventHandler)(System.Delegate.Combine(RescanVmfsCompleted3, value)));
                    // The field is passed by reference, so the swap writes into this instance's
                    // field rather than into a local copy.
                    RescanVmfsCompletedCopy = System.Threading.Interlocked.CompareExchange<RescanVmfsCompletedEventHandler>(ref this.rescanVmfsCompleted, RescanVmfsCompleted2, RescanVmfsCompleted3);
                }
                while (((object)RescanVmfsCompletedCopy != (object)RescanVmfsCompleted3));
            }
            remove {
                RescanVmfsCompletedEventHandler RescanVmfsCompletedCopy = this.rescanVmfsCompleted;
                RescanVmfsCompletedEventHandler RescanVmfsCompleted2;
                RescanVmfsCompletedEventHandler RescanVmfsCompleted3;
                do {
                    RescanVmfsCompleted3 = RescanVmfsCompletedCopy;
                    // Passing null to this accessor makes Remove return the current list, leaving
                    // every subscriber in place.
                    RescanVmfsCompleted2 = ((RescanVmfsCompletedEventHandler)(System.Delegate.Remove(RescanVmfsCompleted3, value)));
                    RescanVmfsCompletedCopy = System.Threading.Interlocked.CompareExchange<RescanVmfsCompletedEventHandler>(ref this.rescanVmfsCompleted, RescanVmfsCompleted2, RescanVmfsCompleted3);
                }
                while (((object)RescanVmfsCompletedCopy != (object)RescanVmfsCompleted3));
            }
        }
        
        /// <summary>
        /// AttachVmfsExtentCompleted stores its handlers in attachVmfsExtentCompleted.
        /// </summary>
        public event AttachVmfsExtentCompletedEventHandler AttachVmfsExtentCompleted {
            add {
                AttachVmfsExtentCompletedEventHandler AttachVmfsExtentCompletedCopy = this.attachVmfsExtentCompleted;
                AttachVmfsExtentCompletedEventHandler AttachVmfsExtentCompleted2;
                AttachVmfsExtentCompletedEventHandler AttachVmfsExtentCompleted3;
                do {
                    AttachVmfsExtentCompleted3 = AttachVmfsExtentCompletedCopy;
                    // A handler added here is placed after every handler that was in the list when
                    // the successful swap took place.
                    AttachVmfsExtentCompleted2 = ((AttachVmfsExtentCompletedEventHandler)(System.Delegate.Combine(AttachVmfsExtentCompleted3, value)));
                    AttachVmfsExtentCompletedCopy = System.Threading.Interlocked.CompareExchange<AttachVmfsExtentCompletedEventHandler>(ref this.attachVmfsExtentCompleted, AttachVmfsExtentCompleted2, AttachVmfsExtentCompleted3);
                }
                while (((object)AttachVmfsExtentCompletedCopy != (object)AttachVmfsExtentCompleted3));
            }
            remove {
                AttachVmfsExtentCompletedEventHandler AttachVmfsExtentCompletedCopy = this.attachVmfsExtentCompleted;
                AttachVmfsExtentCompletedEventHandler AttachVmfsExtentCompleted2;
                AttachVmfsExtentCompletedEventHandler AttachVmfsExtentCompleted3;
                do {
                    AttachVmfsExtentCompleted3 = AttachVmfsExtentCompletedCopy;
                    // For a list A, A, A, one removal of A leaves A, A; each further call strips
                    // one more copy.
                    AttachVmfsExtentCompleted2 = ((AttachVmfsExtentCompletedEventHandler)(System.Delegate.Remove(AttachVmfsExtentCompleted3, value)));
                    AttachVmfsExtentCompletedCopy = System.Threading.Interlocked.CompareExchange<AttachVmfsExtentCompletedEventHandler>(ref this.attachVmfsExtentCompleted, AttachVmfsExtentCompleted2, AttachVmfsExtentCompleted3);
                }
                while (((object)AttachVmfsExtentCompletedCopy != (object)AttachVmfsExtentCompleted3));
            }
        }
        
        /// <summary>
        /// ExpandVmfsExtentCompleted and its field expandVmfsExtentCompleted follow the same
        /// pattern. Each accessor is written out separately, so changing the pattern in one event
        /// does not carry over to the others.
        /// </summary>
        public event ExpandVmfsExtentCompletedEventHandler ExpandVmfsExtentCompleted {
            add {
                ExpandVmfsExtentCompletedEventHandler ExpandVmfsExtentCompletedCopy = this.expandVmfsExtentCompleted;
                ExpandVmfsExtentCompletedEventHandler ExpandVmfsExtentCompleted2;
                ExpandVmfsExtentCompletedEventHandler ExpandVmfsExtentCompleted3;
                do {
                    // The comparand is taken from the latest observed value rather than from a
                    // fresh read of the field, so it always matches what CompareExchange last
                    // reported.
                    ExpandVmfsExtentCompleted3 = ExpandVmfsExtentCompletedCopy;
                    ExpandVmfsExtentCompleted2 = ((ExpandVmfsExtentCompletedEventHandler)(System.Delegate.Combine(ExpandVmfsExtentCompleted3, value)));
                    // The successful CompareExchange is the single point where the subscription
                    // becomes visible. Before it, the candidate list exists only inside this
                    // accessor.
                    ExpandVmfsExtentCompletedCopy = System.Threading.Interlocked.CompareExchange<ExpandVmfsExtentCompletedEventHandler>(ref this.expandVmfsExtentCompleted, ExpandVmfsExtentCompleted2, ExpandVmfsExtentCompleted3);
                }
                while (((object)ExpandVmfsExtentCompletedCopy != (object)ExpandVmfsExtentCompleted3));
            }
            remove {
                ExpandVmfsExtentCompletedEventHandler ExpandVmfsExtentCompletedCopy = this.expandVmfsExtentCompleted;
                ExpandVmfsExtentCompletedEventHandler ExpandVmfsExtentCompleted2;
                ExpandVmfsExtentCompletedEventHandler ExpandVmfsExtentCompleted3;
                do {
                    ExpandVmfsExtentCompleted3 = ExpandVmfsExtentCompletedCopy;
                    // If a removal here races with a subscription on another thread, the final
                    // list reflects both, applied in the order their swaps succeeded.
                    ExpandVmfsExtentCompleted2 = ((ExpandVmfsExtentCompletedEventHandler)(System.Delegate.Remove(ExpandVmfsExtentCompleted3, value)));
                    ExpandVmfsExtentCompletedCopy = System.Threading.Interlocked.CompareExchange<ExpandVmfsExtentCompletedEventHandler>(ref this.expandVmfsExtentCompleted, ExpandVmfsExtentCompleted2, ExpandVmfsExtentCompleted3);
                }
                while (((object)ExpandVmfsExtentCompletedCopy != (object)ExpandVmfsExtentCompleted3));
            }
        }
        
        /// <summary>
        /// UpgradeVmfsCompleted manages upgradeVmfsCompleted in the same way.
        /// </summary>
        public event UpgradeVmfsCompletedEventHandler UpgradeVmfsCompleted {
            add {
                UpgradeVmfsCompletedEventHandler UpgradeVmfsCompletedCopy = this.upgradeVmfsCompleted;
                UpgradeVmfsCompletedEventHandler UpgradeVmfsCompleted2;
                UpgradeVmfsCompletedEventHandler UpgradeVmfsCompleted3;
                do {
                    UpgradeVmfsCompleted3 = UpgradeVmfsCompletedCopy;
                    // Combine does not alter the snapshot. If the swap fails, the snapshot and the
                    // candidate are simply replaced on the next pass.
                    UpgradeVmfsCompleted2 = ((UpgradeVmfsCompletedEventHandler)(System.Delegate.Combine(UpgradeVmfsCompleted3, value)));
                    UpgradeVmfsCompletedCopy = System.Threading.Interlocked.CompareExchange<UpgradeVmfsCompletedEventHandler>(ref this.upgradeVmfsCompleted, UpgradeVmfsCompleted2, UpgradeVmfsCompleted3);
                }
                while (((object)UpgradeVmfsCompletedCopy != (object)UpgradeVmfsCompleted3));
            }
            remove {
                UpgradeVmfsCompletedEventHandler UpgradeVmfsCompletedCopy = this.upgradeVmfsCompleted;
                UpgradeVmfsCompletedEventHandler UpgradeVmfsCompleted2;
                UpgradeVmfsCompletedEventHandler UpgradeVmfsCompleted3;
                do {
                    UpgradeVmfsCompleted3 = UpgradeVmfsCompletedCopy;
                    // Example: unsubscribing H when H is the only handler makes Remove return
                    // null; the swap stores null and the event has no subscribers.
                    UpgradeVmfsCompleted2 = ((UpgradeVmfsCompletedEventHandler)(System.Delegate.Remove(UpgradeVmfsCompleted3, value)));
                    UpgradeVmfsCompletedCopy = System.Threading.Interlocked.CompareExchange<UpgradeVmfsCompletedEventHandler>(ref this.upgradeVmfsCompleted, UpgradeVmfsCompleted2, UpgradeVmfsCompleted3);
                }
                while (((object)UpgradeVmfsCompletedCopy != (object)UpgradeVmfsCompleted3));
            }
        }

        /// <summary>
        /// UpgradeVmLayoutCompleted, stored in upgradeVmLayoutCompleted, uses the same accessors
        /// with braces on their own lines; the logic is identical.
        /// </summary>
        public event UpgradeVmLayoutCompletedEventHandler UpgradeVmLayoutCompleted
        {
            add
            {
                UpgradeVmLayoutCompletedEventHandler UpgradeVmLayoutCompletedCopy = this.upgradeVmLayoutCompleted;
                UpgradeVmLayoutCompletedEventHandler UpgradeVmLayoutCompleted2;
                UpgradeVmLayoutCompletedEventHandler UpgradeVmLayoutCompleted3;
                do
                {
                    UpgradeVmLayoutCompleted3 = UpgradeVmLayoutCompletedCopy;
                    // Combine places value last: for a field holding A and value B, the candidate
                    // is A, B.
                    UpgradeVmLayoutCompleted2 = ((UpgradeVmLayoutCompletedEventHandler)(System.Delegate.Combine(UpgradeVmLayoutCompleted3, value)));
                    // If this swap returns anything other than A, that value becomes the snapshot
                    // and the next pass combines B onto it.
                    UpgradeVmLayoutCompletedCopy = System.Threading.Interlocked.CompareExchange<UpgradeVmLayoutCompletedEventHandler>(ref this.upgradeVmLayoutCompleted, UpgradeVmLayoutCompleted2, UpgradeVmLayoutCompleted3);
                }
                while (((object)UpgradeVmLayoutCompletedCopy != (object)UpgradeVmLayoutCompleted3));
            }
            remove
            {
                UpgradeVmLayoutCompletedEventHandler UpgradeVmLayoutCompletedCopy = this.upgradeVmLayoutCompleted;
                UpgradeVmLayoutCompletedEventHandler UpgradeVmLayoutCompleted2;
                UpgradeVmLayoutCompletedEventHandler UpgradeVmLayoutCompleted3;
                do
                {
                    UpgradeVmLayoutCompleted3 = UpgradeVmLayoutCompletedCopy;
                    // Here, with the list A, B and value B, Remove yields A. That result is
                    // published only if the field still holds the A, B object read into the
                    // comparand.
                    UpgradeVmLayoutCompleted2 = ((UpgradeVmLayoutCompletedEventHandler)(System.Delegate.Remove(UpgradeVmLayoutCompleted3, value)));
                    UpgradeVmLayoutCompletedCopy = System.Threading.Interlocked.CompareExchange<UpgradeVmLayoutCompletedEventHandler>(ref this.upgradeVmLayoutCompleted, UpgradeVmLayoutCompleted2, UpgradeVmLayoutCompleted3);
                }
                while (((object)UpgradeVmLayoutCompletedCopy != (object)UpgradeVmLayoutCompleted3));
            }
        }
        
        /// <summary>
        /// QueryUnresolvedVmfsVolumeCompleted stores its handlers in
        /// queryUnresolvedVmfsVolumeCompleted.
        /// </summary>
        public event QueryUnresolvedVmfsVolumeCompletedEventHandler QueryUnresolvedVmfsVolumeCompleted {
            add {
                QueryUnresolvedVmfsVolumeCompletedEventHandler QueryUnresolvedVmfsVolumeCompletedCopy = this.queryUnresolvedVmfsVolumeCompleted;
                QueryUnresolvedVmfsVolumeCompletedEventHandler QueryUnresolvedVmfsVolumeCompleted2;
                QueryUnresolvedVmfsVolumeCompletedEventHandler QueryUnresolvedVmfsVolumeCompleted3;
                do {
                    QueryUnresolvedVmfsVolumeCompleted3 = QueryUnresolvedVmfsVolumeCompletedCopy;
                    QueryUnresolvedVmfsVolumeCompleted2 = ((QueryUnresolvedVmfsVolumeCompletedEventHandler)(System.Delegate.Combine(QueryUnresolvedVmfsVolumeCompleted3, value)));
                    // Nothing is written to the field before this call, so an exception thrown
                    // earlier in the pass leaves the subscription list exactly as it was.
                    QueryUnresolvedVmfsVolumeCompletedCopy = System.Threading.Interlocked.CompareExchange<QueryUnresolvedVmfsVolumeCompletedEventHandler>(ref this.queryUnresolvedVmfsVolumeCompleted, QueryUnresolvedVmfsVolumeCompleted2, QueryUnresolvedVmfsVolumeCompleted3);
                }
                while (((object)QueryUnresolvedVmfsVolumeCompletedCopy != (object)QueryUnresolvedVmfsVolumeCompleted3));
            }
            remove {
                QueryUnresolvedVmfsVolumeCompletedEventHandler QueryUnresolvedVmfsVolumeCompletedCopy = this.queryUnresolvedVmfsVolumeCompleted;
                QueryUnresolvedVmfsVolumeCompletedEventHandler QueryUnresolvedVmfsVolumeCompleted2;
                QueryUnresolvedVmfsVolumeCompletedEventHandler QueryUnresolvedVmfsVolumeCompleted3;
                do {
                    QueryUnresolvedVmfsVolumeCompleted3 = QueryUnresolvedVmfsVolumeCompletedCopy;
                    // A delegate bound to a different target object than every subscribed handler
                    // matches nothing, even when the method is the same, so the list is returned
                    // unchanged.
                    QueryUnresolvedVmfsVolumeCompleted2 = ((QueryUnresolvedVmfsVolumeCompletedEventHandler)(System.Delegate.Remove(QueryUnresolvedVmfsVolumeCompleted3, value)));
                    QueryUnresolvedVmfsVolumeCompletedCopy = System.Threading.Interlocked.CompareExchange<QueryUnresolvedVmfsVolumeCompletedEventHandler>(ref this.queryUnresolvedVmfsVolumeCompleted, QueryUnresolvedVmfsVolumeCompleted2, QueryUnresolvedVmfsVolumeCompleted3);
                }
                while (((object)QueryUnresolvedVmfsVolumeCompletedCopy != (object)QueryUnresolvedVmfsVolumeCompleted3));
            }
        }
        
        /// <summary>
        /// ResolveMultipleUnresolvedVmfsVolumesCompleted keeps its list in
        /// resolveMultipleUnresolvedVmfsVolumesCompleted.
        /// </summary>
        public event ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesCompleted {
            add {
                ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesCompletedCopy = this.resolveMultipleUnresolvedVmfsVolumesCompleted;
                ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesCompleted2;
                ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesCompleted3;
                do {
                    ResolveMultipleUnresolvedVmfsVolumesCompleted3 = ResolveMultipleUnresolvedVmfsVolumesCompletedCopy;
                    // A static method subscribed twice through separate delegate instances still
                    // counts as two entries, since Combine does not remove duplicates.
                    ResolveMultipleUnresolvedVmfsVolumesCompleted2 = ((ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler)(System.Delegate.Combine(ResolveMultipleUnresolvedVmfsVolumesCompleted3, value)));
                    ResolveMultipleUnresolvedVmfsVolumesCompletedCopy = System.Threading.Interlocked.CompareExchange<ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler>(ref this.resolveMultipleUnresolvedVmfsVolumesCompleted, ResolveMultipleUnresolvedVmfsVolumesCompleted2, ResolveMultipleUnresolvedVmfsVolumesCompleted3);
                }
                while (((object)ResolveMultipleUnresolvedVmfsVolumesCompletedCopy != (object)ResolveMultipleUnresolvedVmfsVolumesCompleted3));
            }
            remove {
                ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesCompletedCopy = this.resolveMultipleUnresolvedVmfsVolumesCompleted;
                ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesCompleted2;
                ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesCompleted3;
                do {
                    ResolveMultipleUnresolvedVmfsVolumesCompleted3 = ResolveMultipleUnresolvedVmfsVolumesCompletedCopy;
                    // Unsubscribing that same static method once removes just one of those two
                    // entries.
                    ResolveMultipleUnresolvedVmfsVolumesCompleted2 = ((ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler)(System.Delegate.Remove(ResolveMultipleUnresolvedVmfsVolumesCompleted3, value)));
                    ResolveMultipleUnresolvedVmfsVolumesCompletedCopy = System.Threading.Interlocked.CompareExchange<ResolveMultipleUnresolvedVmfsVolumesCompletedEventHandler>(ref this.resolveMultipleUnresolvedVmfsVolumesCompleted, ResolveMultipleUnresolvedVmfsVolumesCompleted2, ResolveMultipleUnresolvedVmfsVolumesCompleted3);
                }
                while (((object)ResolveMultipleUnresolvedVmfsVolumesCompletedCopy != (object)ResolveMultipleUnresolvedVmfsVolumesCompleted3));
            }
        }
        
        /// <summary>
        /// ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted repeats the scheme over its field
        /// resolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted.
        /// </summary>
        public event ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted {
            add {
                ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedCopy = this.resolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted;
                ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted2;
                ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted3;
                do {
                    ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted3 = ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedCopy;
                    ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted2 = ((ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler)(System.Delegate.Combine(ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted3, value)));
                    // Only writes to this one field can make this swap fail. Subscribing to
                    // ResolveMultipleUnresolvedVmfsVolumesCompleted at the same moment has no
                    // effect on it.
                    ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedCopy = System.Threading.Interlocked.CompareExchange<ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler>(ref this.resolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted, ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted2, ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted3);
                }
                while (((object)ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedCopy != (object)ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted3));
            }
            remove {
                ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedCopy = this.resolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted;
                ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted2;
                ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted3;
                do {
                    ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted3 = ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedCopy;
                    // Removing a handler from this event leaves the similarly named
                    // ResolveMultipleUnresolvedVmfsVolumesCompleted list untouched, since each
                    // event has its own field.
                    ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted2 = ((ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler)(System.Delegate.Remove(ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted3, value)));
                    ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedCopy = System.Threading.Interlocked.CompareExchange<ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedEventHandler>(ref this.resolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted, ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted2, ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted3);
                }
                while (((object)ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompletedCopy != (object)ResolveMultipleUnresolvedVmfsVolumesEx_TaskCompleted3));
            }
        }
        
        /// <summary>
        /// UnmountForceMountedVmfsVolumeCompleted stores its handlers in
        /// unmountForceMountedVmfsVolumeCompleted.
        /// </summary>
        public event UnmountForceMountedVmfsVolumeCompletedEventHandler UnmountForceMountedVmfsVolumeCompleted {
            add {
                UnmountForceMountedVmfsVolumeCompletedEventHandler UnmountForceMountedVmfsVolumeCompletedCopy = this.unmountForceMountedVmfsVolumeCompleted;
                UnmountForceMountedVmfsVolumeCompletedEventHandler UnmountForceMountedVmfsVolumeCompleted2;
                UnmountForceMountedVmfsVolumeCompletedEventHandler UnmountForceMountedVmfsVolumeCompleted3;
                do {
                    UnmountForceMountedVmfsVolumeCompleted3 = UnmountForceMountedVmfsVolumeCompletedCopy;
                    UnmountForceMountedVmfsVolumeCompleted2 = ((UnmountForceMountedVmfsVolumeCompletedEventHandler)(System.Delegate.Combine(UnmountForceMountedVmfsVolumeCompleted3, value)));
                    // No lock is held while Combine runs, so a subscriber on another thread never
                    // waits for this one; at worst one of them repeats its pass.
                    UnmountForceMountedVmfsVolumeCompletedCopy = System.Threading.Interlocked.CompareExchange<UnmountForceMountedVmfsVolumeCompletedEventHandler>(ref this.unmountForceMountedVmfsVolumeCompleted, UnmountForceMountedVmfsVolumeCompleted2, UnmountForceMountedVmfsVolumeCompleted3);
                }
                while (((object)UnmountForceMountedVmfsVolumeCompletedCopy != (object)UnmountForceMountedVmfsVolumeCompleted3));
            }
            remove {
                UnmountForceMountedVmfsVolumeCompletedEventHandler UnmountForceMountedVmfsVolumeCompletedCopy = this.unmountForceMountedVmfsVolumeCompleted;
                UnmountForceMountedVmfsVolumeCompletedEventHandler UnmountForceMountedVmfsVolumeCompleted2;
                UnmountForceMountedVmfsVolumeCompletedEventHandler UnmountForceMountedVmfsVolumeCompleted3;
                do {
                    UnmountForceMountedVmfsVolumeCompleted3 = UnmountForceMountedVmfsVolumeCompletedCopy;
                    // A failed removal pass does not undo anything, because nothing was written.
                    // The next pass simply recomputes Remove on the value just returned.
                    UnmountForceMountedVmfsVolumeCompleted2 = ((UnmountForceMountedVmfsVolumeCompletedEventHandler)(System.Delegate.Remove(UnmountForceMountedVmfsVolumeCompleted3, value)));
                    UnmountForceMountedVmfsVolumeCompletedCopy = System.Threading.Interlocked.CompareExchange<UnmountForceMountedVmfsVolumeCompletedEventHandler>(ref this.unmountForceMountedVmfsVolumeCompleted, UnmountForceMountedVmfsVolumeCompleted2, UnmountForceMountedVmfsVolumeCompleted3);
                }
                while (((object)UnmountForceMountedVmfsVolumeCompletedCopy != (object)UnmountForceMountedVmfsVolumeCompleted3));
            }
        }
        
        /// <summary>
        /// RescanHbaCompleted keeps its handlers in rescanHbaCompleted.
        /// </summary>
        public event RescanHbaCompletedEventHandler RescanHbaCompleted {
            add {
                RescanHbaCompletedEventHandler RescanHbaCompletedCopy = this.rescanHbaCompleted;
                RescanHbaCompletedEventHandler RescanHbaCompleted2;
                RescanHbaCompletedEventHandler RescanHbaCompleted3;
                do {
                    RescanHbaCompleted3 = RescanHbaCompletedCopy;
                    // For a first subscriber H on an empty event, the candidate is H itself and
                    // the swap turns the field from null into H.
                    RescanHbaCompleted2 = ((RescanHbaCompletedEventHandler)(System.Delegate.Combine(RescanHbaCompleted3, value)));
                    RescanHbaCompletedCopy = System.Threading.Interlocked.CompareExchange<RescanHbaCompletedEventHandler>(ref this.rescanHbaCompleted, RescanHbaCompleted2, RescanHbaCompleted3);
                }
                while (((object)RescanHbaCompletedCopy != (object)RescanHbaCompleted3));
            }
            remove {
                RescanHbaCompletedEventHandler RescanHbaCompletedCopy = this.rescanHbaCompleted;
                RescanHbaCompletedEventHandler RescanHbaCompleted2;
                RescanHbaCompletedEventHandler RescanHbaCompleted3;
                do {
                    RescanHbaCompleted3 = RescanHbaCompletedCopy;
                    // Remove may return the comparand itself, a shorter list, or null, and the
                    // swap below publishes whichever it gets.
                    RescanHbaCompleted2 = ((RescanHbaCompletedEventHandler)(System.Delegate.Remove(RescanHbaCompleted3, value)));
                    RescanHbaCompletedCopy = System.Threading.Interlocked.CompareExchange<RescanHbaCompletedEventHandler>(ref this.rescanHbaCompleted, RescanHbaCompleted2, RescanHbaCompleted3);
                }
                while (((object)RescanHbaCompletedCopy != (object)RescanHbaCompleted3));
            }
        }
        
        /// <summary>
        /// RescanAllHbaCompleted keeps its handlers in rescanAllHbaCompleted. It is a separate
        /// event from RescanHbaCompleted, so subscribing to one never subscribes to the other.
        /// </summary>
        public event RescanAllHbaCompletedEventHandler RescanAllHbaCompleted {
            add {
                RescanAllHbaCompletedEventHandler RescanAllHbaCompletedCopy = this.rescanAllHbaCompleted;
                RescanAllHbaCompletedEventHandler RescanAllHbaCompleted2;
                RescanAllHbaCompletedEventHandler RescanAllHbaCompleted3;
                do {
                    RescanAllHbaCompleted3 = RescanAllHbaCompletedCopy;
                    // With the list A and a multicast value containing A and B, Combine yields A,
                    // A, B; A then appears twice.
                    RescanAllHbaCompleted2 = ((RescanAllHbaCompletedEventHandler)(System.Delegate.Combine(RescanAllHbaCompleted3, value)));
                    RescanAllHbaCompletedCopy = System.Threading.Interlocked.CompareExchange<RescanAllHbaCompletedEventHandler>(ref this.rescanAllHbaCompleted, RescanAllHbaCompleted2, RescanAllHbaCompleted3);
                }
                while (((object)RescanAllHbaCompletedCopy != (object)RescanAllHbaCompleted3));
            }
            remove {
                RescanAllHbaCompletedEventHandler RescanAllHbaCompletedCopy = this.rescanAllHbaCompleted;
                RescanAllHbaCompletedEventHandler RescanAllHbaCompleted2;
                RescanAllHbaCompletedEventHandler RescanAllHbaCompleted3;
                do {
                    RescanAllHbaCompleted3 = RescanAllHbaCompletedCopy;
                    // Removing the multicast A, B from A, A, B matches the trailing run and leaves
                    // A.
                    RescanAllHbaCompleted2 = ((RescanAllHbaCompletedEventHandler)(System.Delegate.Remove(RescanAllHbaCompleted3, value)));
                    RescanAllHbaCompletedCopy = System.Threading.Interlocked.CompareExchange<RescanAllHbaCompletedEventHandler>(ref this.rescanAllHbaCompleted, RescanAllHbaCompleted2, RescanAllHbaCompleted3);
                }
                while (((object)RescanAllHbaCompletedCopy != (object)RescanAllHbaCompleted3));
            }
        }
        
        /// <summary>
        /// UpdateSoftwareInternetScsiEnabledCompleted stores its handlers in
        /// updateSoftwareInternetScsiEnabledCompleted.
        /// </summary>
        public event UpdateSoftwareInternetScsiEnabledCompletedEventHandler UpdateSoftwareInternetScsiEnabledCompleted {
            add {
                UpdateSoftwareInternetScsiEnabledCompletedEventHandler UpdateSoftwareInternetScsiEnabledCompletedCopy = this.updateSoftwareInternetScsiEnabledCompleted;
                UpdateSoftwareInternetScsiEnabledCompletedEventHandler UpdateSoftwareInternetScsiEnabledCompleted2;
                UpdateSoftwareInternetScsiEnabledCompletedEventHandler UpdateSoftwareInternetScsiEnabledCompleted3;
                do {
                    UpdateSoftwareInternetScsiEnabledCompleted3 = UpdateSoftwareInternetScsiEnabledCompletedCopy;
                    UpdateSoftwareInternetScsiEnabledCompleted2 = ((UpdateSoftwareInternetScsiEnabledCompletedEventHandler)(System.Delegate.Combine(UpdateSoftwareInternetScsiEnabledCompleted3, value)));
                    // When two threads subscribe the same handler at once, both succeed in turn
                    // and the handler ends up listed twice.
                    UpdateSoftwareInternetScsiEnabledCompletedCopy = System.Threading.Interlocked.CompareExchange<UpdateSoftwareInternetScsiEnabledCompletedEventHandler>(ref this.updateSoftwareInternetScsiEnabledCompleted, UpdateSoftwareInternetScsiEnabledCompleted2, UpdateSoftwareInternetScsiEnabledCompleted3);
                }
                while (((object)UpdateSoftwareInternetScsiEnabledCompletedCopy != (object)UpdateSoftwareInternetScsiEnabledCompleted3));
            }
            remove {
                UpdateSoftwareInternetScsiEnabledCompletedEventHandler UpdateSoftwareInternetScsiEnabledCompletedCopy = this.updateSoftwareInternetScsiEnabledCompleted;
                UpdateSoftwareInternetScsiEnabledCompletedEventHandler UpdateSoftwareInternetScsiEnabledCompleted2;
                UpdateSoftwareInternetScsiEnabledCompletedEventHandler UpdateSoftwareInternetScsiEnabledCompleted3;
                do {
                    UpdateSoftwareInternetScsiEnabledCompleted3 = UpdateSoftwareInternetScsiEnabledCompletedCopy;
                    // A removal that finds its handler already taken out by another thread's
                    // remove becomes a no-op on retry, returning the current list unchanged.
                    UpdateSoftwareInternetScsiEnabledCompleted2 = ((UpdateSoftwareInternetScsiEnabledCompletedEventHandler)(System.Delegate.Remove(UpdateSoftwareInternetScsiEnabledCompleted3, value)));
                    UpdateSoftwareInternetScsiEnabledCompletedCopy = System.Threading.Interlocked.CompareExchange<UpdateSoftwareInternetScsiEnabledCompletedEventHandler>(ref this.updateSoftwareInternetScsiEnabledCompleted, UpdateSoftwareInternetScsiEnabledCompleted2, UpdateSoftwareInternetScsiEnabledCompleted3);
                }
                while (((object)UpdateSoftwareInternetScsiEnabledCompletedCopy != (object)UpdateSoftwareInternetScsiEnabledCompleted3));
            }
        }
        
        /// <summary>
        /// UpdateInternetScsiDiscoveryPropertiesCompleted stores its handlers in
        /// updateInternetScsiDiscoveryPropertiesCompleted.
        /// </summary>
        public event UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler UpdateInternetScsiDiscoveryPropertiesCompleted {
            add {
                UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler UpdateInternetScsiDiscoveryPropertiesCompletedCopy = this.updateInternetScsiDiscoveryPropertiesCompleted;
                UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler UpdateInternetScsiDiscoveryPropertiesCompleted2;
                UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler UpdateInternetScsiDiscoveryPropertiesCompleted3;
                do {
                    UpdateInternetScsiDiscoveryPropertiesCompleted3 = UpdateInternetScsiDiscoveryPropertiesCompletedCopy;
                    UpdateInternetScsiDiscoveryPropertiesCompleted2 = ((UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler)(System.Delegate.Combine(UpdateInternetScsiDiscoveryPropertiesCompleted3, value)));
                    // Losing a race here costs one extra pass: the returned list becomes the
                    // snapshot and Combine runs again against it.
                    UpdateInternetScsiDiscoveryPropertiesCompletedCopy = System.Threading.Interlocked.CompareExchange<UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler>(ref this.updateInternetScsiDiscoveryPropertiesCompleted, UpdateInternetScsiDiscoveryPropertiesCompleted2, UpdateInternetScsiDiscoveryPropertiesCompleted3);
                }
                while (((object)UpdateInternetScsiDiscoveryPropertiesCompletedCopy != (object)UpdateInternetScsiDiscoveryPropertiesCompleted3));
            }
            remove {
                UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler UpdateInternetScsiDiscoveryPropertiesCompletedCopy = this.updateInternetScsiDiscoveryPropertiesCompleted;
                UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler UpdateInternetScsiDiscoveryPropertiesCompleted2;
                UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler UpdateInternetScsiDiscoveryPropertiesCompleted3;
                do {
                    UpdateInternetScsiDiscoveryPropertiesCompleted3 = UpdateInternetScsiDiscoveryPropertiesCompletedCopy;
                    // With the list A, B, C and value A, Remove yields B, C, dropping the earliest
                    // subscriber while keeping the order of the rest.
                    UpdateInternetScsiDiscoveryPropertiesCompleted2 = ((UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler)(System.Delegate.Remove(UpdateInternetScsiDiscoveryPropertiesCompleted3, value)));
                    UpdateInternetScsiDiscoveryPropertiesCompletedCopy = System.Threading.Interlocked.CompareExchange<UpdateInternetScsiDiscoveryPropertiesCompletedEventHandler>(ref this.updateInternetScsiDiscoveryPropertiesCompleted, UpdateInternetScsiDiscoveryPropertiesCompleted2, UpdateInternetScsiDiscoveryPropertiesCompleted3);
                }
                while (((object)UpdateInternetScsiDiscoveryPropertiesCompletedCopy != (object)UpdateInternetScsiDiscoveryPropertiesCompleted3));
            }
        }
        
        /// <summary>
        /// UpdateInternetScsiAuthenticationPropertiesCompleted stores its handlers in
        /// updateInternetScsiAuthenticationPropertiesCompleted.
        /// </summary>
        public event UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler UpdateInternetScsiAuthenticationPropertiesCompleted {
            add {
                UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler UpdateInternetScsiAuthenticationPropertiesCompletedCopy = this.updateInternetScsiAuthenticationPropertiesCompleted;
                UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler UpdateInternetScsiAuthenticationPropertiesCompleted2;
                UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler UpdateInternetScsiAuthenticationPropertiesCompleted3;
                do {
                    UpdateInternetScsiAuthenticationPropertiesCompleted3 = UpdateInternetScsiAuthenticationPropertiesCompletedCopy;
                    UpdateInternetScsiAuthenticationPropertiesCompleted2 = ((UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler)(System.Delegate.Combine(UpdateInternetScsiAuthenticationPropertiesCompleted3, value)));
                    // The candidate is published only if the field still holds the snapshot;
                    // otherwise that snapshot is replaced by the current list and the append is
                    // retried.
                    UpdateInternetScsiAuthenticationPropertiesCompletedCopy = System.Threading.Interlocked.CompareExchange<UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler>(ref this.updateInternetScsiAuthenticationPropertiesCompleted, UpdateInternetScsiAuthenticationPropertiesCompleted2, UpdateInternetScsiAuthenticationPropertiesCompleted3);
                }
                while (((object)UpdateInternetScsiAuthenticationPropertiesCompletedCopy != (object)UpdateInternetScsiAuthenticationPropertiesCompleted3));
            }
            remove {
                UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler UpdateInternetScsiAuthenticationPropertiesCompletedCopy = this.updateInternetScsiAuthenticationPropertiesCompleted;
                UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler UpdateInternetScsiAuthenticationPropertiesCompleted2;
                UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler UpdateInternetScsiAuthenticationPropertiesCompleted3;
                do {
                    UpdateInternetScsiAuthenticationPropertiesCompleted3 = UpdateInternetScsiAuthenticationPropertiesCompletedCopy;
                    // When the removed handler was the last remaining entry, Remove yields null
                    // and the event returns to having no subscribers.
                    UpdateInternetScsiAuthenticationPropertiesCompleted2 = ((UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler)(System.Delegate.Remove(UpdateInternetScsiAuthenticationPropertiesCompleted3, value)));
                    // The loop ends once the value returned here is the same object as the
                    // comparand, meaning the new list was stored.
                    UpdateInternetScsiAuthenticationPropertiesCompletedCopy = System.Threading.Interlocked.CompareExchange<UpdateInternetScsiAuthenticationPropertiesCompletedEventHandler>(ref this.updateInternetScsiAuthenticationPropertiesCompleted, UpdateInternetScsiAuthenticationPropertiesCompleted2, UpdateInternetScsiAuthenticationPropertiesCompleted3);
                }
                while (((object)UpdateInternetScsiAuthenticationPropertiesCompletedCopy != (object)UpdateInternetScsiAuthenticationPropertiesCompleted3));
            }
        }
    }
}

/*
 * Declares the public completion events of the SOAP client for host management, memory overhead
 * queries, lockdown, IPMI, NFC lease and IO filter operations. Every event uses explicit add and
 * remove accessors that combine or remove the handler on a private delegate field named like the
 * event with a lowercase first letter. A subscriber's handler is stored only in that field, and
 * the event itself holds no state. Nothing here raises an event or starts an operation.
 */
using Vim25Api;
namespace Vim25Api
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public event QueryHostConnectionInfoCompletedEventHandler QueryHostConnectionInfoCompleted {
            // The += on the delegate field builds a new combined delegate and stores it back.
            // Adding the same handler twice makes it run twice per invocation, and adding null
            // leaves the field as it was.
            add { this.queryHostConnectionInfoCompleted += value; }
            // Removal takes off only the last matching occurrence of the handler. Removing a
            // handler that was never added leaves the field unchanged and throws nothing, and
            // removing the only handler sets the field to null.
            remove { this.queryHostConnectionInfoCompleted -= value; }
        }
        
        public event UpdateSystemResourcesCompletedEventHandler UpdateSystemResourcesCompleted {
            add { this.updateSystemResourcesCompleted += value; }
            remove { this.updateSystemResourcesCompleted -= value; }
        }
        
        public event UpdateSystemSwapConfigurationCompletedEventHandler UpdateSystemSwapConfigurationCompleted {
            add { this.updateSystemSwapConfigurationCompleted += value; }
            remove { this.updateSystemSwapConfigurationCompleted -= value; }
        }
        
        /// <summary>
        /// The event name, its handler type and its backing field are matched only by spelling. A
        /// new operation's event therefore needs all three changed consistently when this block is
        /// copied.
        /// </summary>
        public event ReconnectHost_TaskCompletedEventHandler ReconnectHost_TaskCompleted {
            add { this.reconnectHost_TaskCompleted += value; }
            remove { this.reconnectHost_TaskCompleted -= value; }
        }
        
        public event DisconnectHost_TaskCompletedEventHandler DisconnectHost_TaskCompleted {
            add { this.disconnectHost_TaskCompleted += value; }
            remove { this.disconnectHost_TaskCompleted -= value; }
        }
        
        public event EnterMaintenanceMode_TaskCompletedEventHandler EnterMaintenanceMode_TaskCompleted {
            add { this.enterMaintenanceMode_TaskCompleted += value; }
            remove { this.enterMaintenanceMode_TaskCompleted -= value; }
        }
        
        public event ExitMaintenanceMode_TaskCompletedEventHandler ExitMaintenanceMode_TaskCompleted {
            add { this.exitMaintenanceMode_TaskCompleted += value; }
            remove { this.exitMaintenanceMode_TaskCompleted -= value; }
        }
        
        public event RebootHost_TaskCompletedEventHandler RebootHost_TaskCompleted {
            add { this.rebootHost_TaskCompleted += value; }
            remove { this.rebootHost_TaskCompleted -= value; }
        }
        
        public event ShutdownHost_TaskCompletedEventHandler ShutdownHost_TaskCompleted {
            add { this.shutdownHost_TaskCompleted += value; }
            remove { this.shutdownHost_TaskCompleted -= value; }
        }
        
        public event PowerDownHostToStandBy_TaskCompletedEventHandler PowerDownHostToStandBy_TaskCompleted {
            add { this.powerDownHostToStandBy_TaskCompleted += value; }
            remove { this.powerDownHostToStandBy_TaskCompleted -= value; }
        }
        
        public event PowerUpHostFromStandBy_TaskCompletedEventHandler PowerUpHostFromStandBy_TaskCompleted {
            add { this.powerUpHostFromStandBy_TaskCompleted += value; }
            remove { this.powerUpHostFromStandBy_TaskCompleted -= value; }
        }
        
        /// <summary>
        /// This event and the one for QueryMemoryOverheadEx below have separate fields. A handler
        /// attached to one is never reached through the other.
        /// </summary>
        public event QueryMemoryOverheadCompletedEventHandler QueryMemoryOverheadCompleted {
            add { this.queryMemoryOverheadCompleted += value; }
            remove { this.queryMemoryOverheadCompleted -= value; }
        }
        
        public event QueryMemoryOverheadExCompletedEventHandler QueryMemoryOverheadExCompleted {
            add { this.queryMemoryOverheadExCompleted += value; }
            remove { this.queryMemoryOverheadExCompleted -= value; }
        }
        
        public event ReconfigureHostForDAS_TaskCompletedEventHandler ReconfigureHostForDAS_TaskCompleted {
            add { this.reconfigureHostForDAS_TaskCompleted += value; }
            remove { this.reconfigureHostForDAS_TaskCompleted -= value; }
        }
        
        public event UpdateFlagsCompletedEventHandler UpdateFlagsCompleted {
            add { this.updateFlagsCompleted += value; }
            remove { this.updateFlagsCompleted -= value; }
        }
        
        /// <summary>
        /// The enter and exit lockdown events use separate fields, so code that must react to both
        /// has to subscribe to each.
        /// </summary>
        public event EnterLockdownModeCompletedEventHandler EnterLockdownModeCompleted {
            add { this.enterLockdownModeCompleted += value; }
            remove { this.enterLockdownModeCompleted -= value; }
        }
        
        public event ExitLockdownModeCompletedEventHandler ExitLockdownModeCompleted {
            add { this.exitLockdownModeCompleted += value; }
            remove { this.exitLockdownModeCompleted -= value; }
        }
        
        public event AcquireCimServicesTicketCompletedEventHandler AcquireCimServicesTicketCompleted {
            add { this.acquireCimServicesTicketCompleted += value; }
            remove { this.acquireCimServicesTicketCompleted -= value; }
        }
        
        public event UpdateIpmiCompletedEventHandler UpdateIpmiCompleted {
            add { this.updateIpmiCompleted += value; }
            remove { this.updateIpmiCompleted -= value; }
        }
        
        public event RetrieveHardwareUptimeCompletedEventHandler RetrieveHardwareUptimeCompleted {
            add { this.retrieveHardwareUptimeCompleted += value; }
            remove { this.retrieveHardwareUptimeCompleted -= value; }
        }
        
        /// <summary>
        /// The four HttpNfcLease events are independent of each other, and subscribing to one
        /// attaches nothing to the others.
        /// </summary>
        public event HttpNfcLeaseGetManifestCompletedEventHandler HttpNfcLeaseGetManifestCompleted {
            add { this.httpNfcLeaseGetManifestCompleted += value; }
            remove { this.httpNfcLeaseGetManifestCompleted -= value; }
        }
        
        public event HttpNfcLeaseCompleteCompletedEventHandler HttpNfcLeaseCompleteCompleted {
            add { this.httpNfcLeaseCompleteCompleted += value; }
            remove { this.httpNfcLeaseCompleteCompleted -= value; }
        }
        
        public event HttpNfcLeaseAbortCompletedEventHandler HttpNfcLeaseAbortCompleted {
            add { this.httpNfcLeaseAbortCompleted += value; }
            remove { this.httpNfcLeaseAbortCompleted -= value; }
        }
        
        public event HttpNfcLeaseProgressCompletedEventHandler HttpNfcLeaseProgressCompleted {
            add { this.httpNfcLeaseProgressCompleted += value; }
            remove { this.httpNfcLeaseProgressCompleted -= value; }
        }
        
        public event InstallIoFilter_TaskCompletedEventHandler InstallIoFilter_TaskCompleted {
            add { this.installIoFilter_TaskCompleted += value; }
            remove { this.installIoFilter_TaskCompleted -= value; }
        }
        
        /// <summary>
        /// The remove accessor must name the same field as the add accessor. If they differed, a
        /// handler could be added but never taken off again.
        /// </summary>
        public event UninstallIoFilter_TaskCompletedEventHandler UninstallIoFilter_TaskCompleted {
            add { this.uninstallIoFilter_TaskCompleted += value; }
            remove { this.uninstallIoFilter_TaskCompleted -= value; }
        }
    }
}

/*
 * Adds a set of public completion events to the SOAP HTTP client proxy class, covering vSAN disk,
 * object, statistics and host-node operations. Each event has its own delegate type, so
 * subscribers get an argument shape specific to that operation. Because these are field-like
 * events, only code inside VimService can raise them; outside code can only add or remove
 * handlers.
 */
namespace Vim25Api {
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Xml.Schema;
    using System.Web.Services;
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// An event with no subscribers holds null, so any code that raises one of these must check
        /// for null first.
        /// </summary>
        public event DeselectVnicForNicTypeCompletedEventHandler DeselectVnicForNicTypeCompleted;
        
        public event QueryCmmdsCompletedEventHandler QueryCmmdsCompleted;
        
        public event QueryPhysicalVsanDisksCompletedEventHandler QueryPhysicalVsanDisksCompleted;
        
        public event QueryVsanObjectsCompletedEventHandler QueryVsanObjectsCompleted;
        
        public event QueryObjectsOnPhysicalVsanDiskCompletedEventHandler QueryObjectsOnPhysicalVsanDiskCompleted;
        
        public event AbdicateDomOwnershipCompletedEventHandler AbdicateDomOwnershipCompleted;
        
        public event QueryVsanStatisticsCompletedEventHandler QueryVsanStatisticsCompleted;
        
        public event ReconfigureDomObjectCompletedEventHandler ReconfigureDomObjectCompleted;
        
        public event QuerySyncingVsanObjectsCompletedEventHandler QuerySyncingVsanObjectsCompleted;
        
        public event RunVsanPhysicalDiskDiagnosticsCompletedEventHandler RunVsanPhysicalDiskDiagnosticsCompleted;
        
        public event GetVsanObjExtAttrsCompletedEventHandler GetVsanObjExtAttrsCompleted;
        
        public event ReconfigurationSatisfiableCompletedEventHandler ReconfigurationSatisfiableCompleted;
        
        public event CanProvisionObjectsCompletedEventHandler CanProvisionObjectsCompleted;
        
        public event DeleteVsanObjectsCompletedEventHandler DeleteVsanObjectsCompleted;
        
        public event UpgradeVsanObjectsCompletedEventHandler UpgradeVsanObjectsCompleted;
        
        public event QueryVsanObjectUuidsByFilterCompletedEventHandler QueryVsanObjectUuidsByFilterCompleted;
        
        public event QueryDisksForVsanCompletedEventHandler QueryDisksForVsanCompleted;
        
        /// <summary>
        /// When an event is raised, its handlers run synchronously in subscription order, and an
        /// exception thrown by one handler stops the later ones from running.
        /// </summary>
        public event AddDisks_TaskCompletedEventHandler AddDisks_TaskCompleted;
        
        public event InitializeDisks_TaskCompletedEventHandler InitializeDisks_TaskCompleted;

        public event RemoveDisk_TaskCompletedEventHandler RemoveDisk_TaskCompleted;
        
        public event RemoveDiskMapping_TaskCompletedEventHandler RemoveDiskMapping_TaskCompleted;
        
        public event UnmountDiskMapping_TaskCompletedEventHandler UnmountDiskMapping_TaskCompleted;
        
        public event UpdateVsan_TaskCompletedEventHandler UpdateVsan_TaskCompleted;
        
        public event QueryHostStatusCompletedEventHandler QueryHostStatusCompleted;
        
        public event EvacuateVsanNode_TaskCompletedEventHandler EvacuateVsanNode_TaskCompleted;
        
        /// <summary>
        /// These events are instance members, so handlers attached to one VimService object do not
        /// carry over to another proxy instance.
        /// </summary>
        public event RecommissionVsanNode_TaskCompletedEventHandler RecommissionVsanNode_TaskCompleted;
    }
}

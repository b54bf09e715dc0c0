using Vim25Api;
namespace Vim25Api
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public event QueryHostConnectionInfoCompletedEventHandler QueryHostConnectionInfoCompleted {
            add { this.ek += value; }
            remove { this.ek -= value; }
        }
        
        public event UpdateSystemResourcesCompletedEventHandler UpdateSystemResourcesCompleted {
            add { this.el += value; }
            remove { this.el -= value; }
        }
        
        public event UpdateSystemSwapConfigurationCompletedEventHandler UpdateSystemSwapConfigurationCompleted {
            add { this.em += value; }
            remove { this.em -= value; }
        }
        
        public event ReconnectHost_TaskCompletedEventHandler ReconnectHost_TaskCompleted {
            add { this.en += value; }
            remove { this.en -= value; }
        }
        
        public event DisconnectHost_TaskCompletedEventHandler DisconnectHost_TaskCompleted {
            add { this.eo += value; }
            remove { this.eo -= value; }
        }
        
        public event EnterMaintenanceMode_TaskCompletedEventHandler EnterMaintenanceMode_TaskCompleted {
            add { this.ep += value; }
            remove { this.ep -= value; }
        }
        
        public event ExitMaintenanceMode_TaskCompletedEventHandler ExitMaintenanceMode_TaskCompleted {
            add { this.eq += value; }
            remove { this.eq -= value; }
        }
        
        public event RebootHost_TaskCompletedEventHandler RebootHost_TaskCompleted {
            add { this.er += value; }
            remove { this.er -= value; }
        }
        
        public event ShutdownHost_TaskCompletedEventHandler ShutdownHost_TaskCompleted {
            add { this.es += value; }
            remove { this.es -= value; }
        }
        
        public event PowerDownHostToStandBy_TaskCompletedEventHandler PowerDownHostToStandBy_TaskCompleted {
            add { this.et += value; }
            remove { this.et -= value; }
        }
        
        public event PowerUpHostFromStandBy_TaskCompletedEventHandler PowerUpHostFromStandBy_TaskCompleted {
            add { this.eu += value; }
            remove { this.eu -= value; }
        }
        
        public event QueryMemoryOverheadCompletedEventHandler QueryMemoryOverheadCompleted {
            add { this.ev += value; }
            remove { this.ev -= value; }
        }
        
        public event QueryMemoryOverheadExCompletedEventHandler QueryMemoryOverheadExCompleted {
            add { this.ew += value; }
            remove { this.ew -= value; }
        }
        
        public event ReconfigureHostForDAS_TaskCompletedEventHandler ReconfigureHostForDAS_TaskCompleted {
            add { this.ex += value; }
            remove { this.ex -= value; }
        }
        
        public event UpdateFlagsCompletedEventHandler UpdateFlagsCompleted {
            add { this.ey += value; }
            remove { this.ey -= value; }
        }
        
        public event EnterLockdownModeCompletedEventHandler EnterLockdownModeCompleted {
            add { this.ez += value; }
            remove { this.ez -= value; }
        }
        
        public event ExitLockdownModeCompletedEventHandler ExitLockdownModeCompleted {
            add { this.fa += value; }
            remove { this.fa -= value; }
        }
        
        public event AcquireCimServicesTicketCompletedEventHandler AcquireCimServicesTicketCompleted {
            add { this.fb += value; }
            remove { this.fb -= value; }
        }
        
        public event UpdateIpmiCompletedEventHandler UpdateIpmiCompleted {
            add { this.fc += value; }
            remove { this.fc -= value; }
        }
        
        public event RetrieveHardwareUptimeCompletedEventHandler RetrieveHardwareUptimeCompleted {
            add { this.fd += value; }
            remove { this.fd -= value; }
        }
        
        public event HttpNfcLeaseGetManifestCompletedEventHandler HttpNfcLeaseGetManifestCompleted {
            add { this.fe += value; }
            remove { this.fe -= value; }
        }
        
        public event HttpNfcLeaseCompleteCompletedEventHandler HttpNfcLeaseCompleteCompleted {
            add { this.ff += value; }
            remove { this.ff -= value; }
        }
        
        public event HttpNfcLeaseAbortCompletedEventHandler HttpNfcLeaseAbortCompleted {
            add { this.fg += value; }
            remove { this.fg -= value; }
        }
        
        public event HttpNfcLeaseProgressCompletedEventHandler HttpNfcLeaseProgressCompleted {
            add { this.fh += value; }
            remove { this.fh -= value; }
        }
        
        public event InstallIoFilter_TaskCompletedEventHandler InstallIoFilter_TaskCompleted {
            add { this.fi += value; }
            remove { this.fi -= value; }
        }
        
        public event UninstallIoFilter_TaskCompletedEventHandler UninstallIoFilter_TaskCompleted {
            add { this.fj += value; }
            remove { this.fj -= value; }
        }
    }
}

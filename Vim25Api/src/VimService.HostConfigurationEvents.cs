/*
 * Declares public completion events on the SOAP client class, one per remote operation. Callers
 * attach handlers to these events, and the handlers are kept on each client instance. Nothing here
 * raises the events or holds any other state.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace Vim25Api {
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// As a field-like event, this stays null until a handler is added. Adding several handlers
        /// with += builds a multicast delegate that calls them in the order they were added. Using
        /// -= removes the last matching handler.
        /// </summary>
        public event RemoveSmartCardTrustAnchorByFingerprintCompletedEventHandler RemoveSmartCardTrustAnchorByFingerprintCompleted;
        public event ListSmartCardTrustAnchorsCompletedEventHandler ListSmartCardTrustAnchorsCompleted;
        public event DisableSmartCardAuthenticationCompletedEventHandler DisableSmartCardAuthenticationCompleted;
        public event ReconfigureAutostartCompletedEventHandler ReconfigureAutostartCompleted;
        public event AutoStartPowerOnCompletedEventHandler AutoStartPowerOnCompleted;
        public event AutoStartPowerOffCompletedEventHandler AutoStartPowerOffCompleted;
        public event QueryBootDevicesCompletedEventHandler QueryBootDevicesCompleted;
        public event UpdateBootDeviceCompletedEventHandler UpdateBootDeviceCompleted;
        public event ConfigureHostCache_TaskCompletedEventHandler ConfigureHostCache_TaskCompleted;
        public event GenerateCertificateSigningRequestCompletedEventHandler GenerateCertificateSigningRequestCompleted;
        public event GenerateCertificateSigningRequestByDnCompletedEventHandler GenerateCertificateSigningRequestByDnCompleted;
        public event InstallServerCertificateCompletedEventHandler InstallServerCertificateCompleted;
        public event ReplaceCACertificatesAndCRLsCompletedEventHandler ReplaceCACertificatesAndCRLsCompleted;
        public event ListCACertificatesCompletedEventHandler ListCACertificatesCompleted;
        public event ListCACertificateRevocationListsCompletedEventHandler ListCACertificateRevocationListsCompleted;
        public event EnableHyperThreadingCompletedEventHandler EnableHyperThreadingCompleted;
        public event DisableHyperThreadingCompletedEventHandler DisableHyperThreadingCompleted;
        public event SearchDatastore_TaskCompletedEventHandler SearchDatastore_TaskCompleted;
        public event SearchDatastoreSubFolders_TaskCompletedEventHandler SearchDatastoreSubFolders_TaskCompleted;
        public event DeleteFileCompletedEventHandler DeleteFileCompleted;
        public event UpdateLocalSwapDatastoreCompletedEventHandler UpdateLocalSwapDatastoreCompleted;
        public event QueryAvailableDisksForVmfsCompletedEventHandler QueryAvailableDisksForVmfsCompleted;
        public event QueryVmfsDatastoreCreateOptionsCompletedEventHandler QueryVmfsDatastoreCreateOptionsCompleted;
        public event CreateVmfsDatastoreCompletedEventHandler CreateVmfsDatastoreCompleted;
        /// <summary>
        /// Like the others, this event has its own delegate type, so a handler must match that
        /// delegate's signature to be attached.
        /// </summary>
        public event QueryVmfsDatastoreExtendOptionsCompletedEventHandler QueryVmfsDatastoreExtendOptionsCompleted;
    }
}

/*
 * Declares public completion events on the SOAP client class, one per remote operation, covering
 * migration and relocation checks and guest-side alias, credential, file, directory, transfer,
 * process and environment-variable calls. Each is a field-like event whose backing delegate stays
 * null until a handler subscribes, so any code that raises one must check for null first.
 */
namespace Vim25Api {
    
    
    public partial class VimService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Outside code can only add or remove handlers on these events with += and -=; only this
        /// class can raise or reset them. Adding the same handler twice makes it run twice per
        /// raise.
        /// </summary>
        public event QueryVMotionCompatibilityEx_TaskCompletedEventHandler QueryVMotionCompatibilityEx_TaskCompleted;
        
        public event CheckMigrate_TaskCompletedEventHandler CheckMigrate_TaskCompleted;
        
        public event CheckRelocate_TaskCompletedEventHandler CheckRelocate_TaskCompleted;
        
        public event AddGuestAliasCompletedEventHandler AddGuestAliasCompleted;
        
        public event RemoveGuestAliasCompletedEventHandler RemoveGuestAliasCompleted;
        
        public event RemoveGuestAliasByCertCompletedEventHandler RemoveGuestAliasByCertCompleted;
        
        public event ListGuestAliasesCompletedEventHandler ListGuestAliasesCompleted;
        
        public event ListGuestMappedAliasesCompletedEventHandler ListGuestMappedAliasesCompleted;
        
        public event ValidateCredentialsInGuestCompletedEventHandler ValidateCredentialsInGuestCompleted;
        
        public event AcquireCredentialsInGuestCompletedEventHandler AcquireCredentialsInGuestCompleted;
        
        /// <summary>
        /// With several handlers attached, raising the event calls them in subscription order, and
        /// an exception thrown by one stops the rest from running.
        /// </summary>
        public event ReleaseCredentialsInGuestCompletedEventHandler ReleaseCredentialsInGuestCompleted;
        
        public event MakeDirectoryInGuestCompletedEventHandler MakeDirectoryInGuestCompleted;
        
        public event DeleteFileInGuestCompletedEventHandler DeleteFileInGuestCompleted;
        
        public event DeleteDirectoryInGuestCompletedEventHandler DeleteDirectoryInGuestCompleted;
        
        public event MoveDirectoryInGuestCompletedEventHandler MoveDirectoryInGuestCompleted;
        
        public event MoveFileInGuestCompletedEventHandler MoveFileInGuestCompleted;
        
        public event CreateTemporaryFileInGuestCompletedEventHandler CreateTemporaryFileInGuestCompleted;
        
        public event CreateTemporaryDirectoryInGuestCompletedEventHandler CreateTemporaryDirectoryInGuestCompleted;
        
        public event ListFilesInGuestCompletedEventHandler ListFilesInGuestCompleted;
        
        public event ChangeFileAttributesInGuestCompletedEventHandler ChangeFileAttributesInGuestCompleted;
        
        public event InitiateFileTransferFromGuestCompletedEventHandler InitiateFileTransferFromGuestCompleted;
        
        public event InitiateFileTransferToGuestCompletedEventHandler InitiateFileTransferToGuestCompleted;
        
        public event StartProgramInGuestCompletedEventHandler StartProgramInGuestCompleted;
        
        public event ListProcessesInGuestCompletedEventHandler ListProcessesInGuestCompleted;
        
        public event TerminateProcessInGuestCompletedEventHandler TerminateProcessInGuestCompleted;
        
        /// <summary>
        /// Removing a handler that was never added is silently ignored and leaves the event
        /// unchanged.
        /// </summary>
        public event ReadEnvironmentVariableInGuestCompletedEventHandler ReadEnvironmentVariableInGuestCompleted;
    }
}

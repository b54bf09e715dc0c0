namespace EmergencyShutdown.WindowsService
{
    public struct ShutdownTierResponse
    {
        public bool IsShutdownCanceled;
        public bool RetryShutdownTier;

        public ShutdownTierResponse(bool isShutdownCanceledArg, bool retryShutdownTierArg)
        {
            IsShutdownCanceled = isShutdownCanceledArg;
            RetryShutdownTier = retryShutdownTierArg;
        }
    }
}

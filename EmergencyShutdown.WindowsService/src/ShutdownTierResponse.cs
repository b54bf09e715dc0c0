/*
 * Carries the outcome of one shutdown tier: whether the shutdown was canceled, and whether to
 * retry the tier, which defaults to false.
 */
namespace EmergencyShutdown.WindowsService
{
    public struct ShutdownTierResponse
    {
        public bool IsShutdownCanceled;
        public bool RetryShutdownTier;

        public ShutdownTierResponse(bool isShutdownCanceled, bool retryShutdownTier = false)
        {
            IsShutdownCanceled = isShutdownCanceled;
            RetryShutdownTier = retryShutdownTier;
        }
    }
}

/*
 * Tier values for shutdown objects; an unset tier field defaults to First, which is value zero.
 */
namespace EmergencyShutdown.Shared.MVVM.Utils
{
	public enum ShutdownTier
	{
		First,
		Middle,
		Last,
		Crash,
		Unknown
	}
}

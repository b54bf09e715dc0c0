/*
 * Lets a model expose the shutdown tier it is assigned and allow it to be changed.
 */
using EmergencyShutdown.Shared.MVVM.Utils;

namespace EmergencyShutdown.Shared.MVVM.Models
{
	public interface IShutdownObject
	{
		ShutdownTier ShutdownTier { get; set; }
	}
}

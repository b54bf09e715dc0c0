/*
 * Declares Replacer, an internal class with no members.
 */
using EmergencyShutdown.Shared.MVVM.Models;

namespace EmergencyShutdown.Shared.Mailing
{
	class Replacer
	{
	}
}

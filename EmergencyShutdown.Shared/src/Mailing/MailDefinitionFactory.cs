/*
 * Builds a MailDefinition for a mail event from a JSON template whose file name is the event's
 * name, under Mailing\Templates\en-US beside the executing assembly. The enum member's name is the
 * file name, so renaming a member means renaming its template file too.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace EmergencyShutdown.Shared.Mailing
{
    public static class MailDefinitionFactory
    {
        /// <summary>
        /// Each member's name selects a template file. A member without a file fails only when
        /// Create is called for it.
        /// </summary>
        public enum MailEvent
        {
            TestMail,

            UpsConnectionFailure,
            UpsOnBattery,
            UpsOnline,
            
            HostConnectionFailure,
            HostConnectionTrialFailure,
            HostOnline,
            
            HostGracePeriodStarted,
            HostGracePeriodCanceled,
            HostShuttingDown,
            HostShutdownCompleted,
            HostShutdownFailed,
            HostRecovered,

            LicenseSupportExpiresSoon,
            LicenseSupportExpired,
            LicenseExpiresSoon,
            LicenseExpired,

            ScriptTestFailure,
            VcConnectionFailure,
            VcConnectionTrialFailure,
            VcOnline
        }

        public static MailDefinition Create(MailEvent mailEvent, object obj, DateTime? postedAt = null)
        {
            LogHandler.Log.Debug($"Try to create a mail defintion for the mail event '{mailEvent}'");

            FileInfo jsonFileInfo = new FileInfo(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), $"Mailing\\Templates\\en-US\\{mailEvent}.json"));
            LogHandler.Log.Debug($"Loading mail definition from '{jsonFileInfo.FullName}'");

            if (!jsonFileInfo.Exists)
            {
                // A missing template is reported by throwing rather than by returning null, so
                // callers must handle the exception.
                throw new NotImplementedException($"Mail event '{mailEvent}' not implemented. There is no such JSON template file.");
            }

            return new MailDefinition(jsonFileInfo, obj, postedAt);
        }
    }
}

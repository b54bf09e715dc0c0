using System.Net.Mail;

namespace EmergencyShutdown.Shared
{
    public static class ValidationHelper
    {
        public static bool IsValidMailAddres(string mailAddress)
        {
            try
            {
                return new MailAddress(mailAddress).Address == mailAddress;
            }
            catch
            {
                return false;
            }
        }
    }
}

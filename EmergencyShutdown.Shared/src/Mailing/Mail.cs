/*
 * Holds the subject and body text read from a mail template's JSON.
 */
using System.Net.Mail;

namespace EmergencyShutdown.Shared.Mailing
{
    public struct Mail
    {
        public string Subject { get; set; }
        public string Content { get; set; }
    }
}

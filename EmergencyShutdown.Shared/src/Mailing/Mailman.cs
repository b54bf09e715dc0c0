/*
 * Sends rendered mail definitions over SMTP with a client built from the current license and
 * settings. UpdateSmtpClient swaps in new license and settings and rebuilds the client. Deliver
 * builds the message, adds the recipients and sends it. The send happens under the same lock that
 * guards replacing the client, so a send never overlaps the client's disposal.
 */
using EmergencyShutdown.Shared.MVVM.Models;

using log4net;

using System;
using System.Linq;
using System.Net;
using System.Net.Mail;

namespace EmergencyShutdown.Shared.Mailing
{
    public class Mailman
    {
        private License _license;
        private Settings _settings;

        /// <summary>
        /// Stays null when the license or settings are null or no SMTP server address is set.
        /// </summary>
        private SmtpClient _smtpClient;
        private object _lock = new object();

        public Mailman(License license, Settings settings)
        {
            UpdateSmtpClient(license, settings);
        }

        public void UpdateSmtpClient(License license, Settings settings)
        {
            _license = license;
            _settings = settings;

            InitializeSmtpClient();
        }

        private void InitializeSmtpClient()
        {
            // The old client is disposed and cleared before the settings are checked, so settings
            // that fail the check leave no client at all.
            lock (_lock)
            {
                _smtpClient?.Dispose();
                _smtpClient = null;
            }

            if (_license is null || _settings is null || string.IsNullOrEmpty(_settings.SmtpServerAddress))
            {
                return;
            }

            lock (_lock)
            {
                _smtpClient = new SmtpClient
                {
                    Host = _settings.SmtpServerAddress,
                    Port = _settings.SmtpPort,
                    DeliveryMethod = SmtpDeliveryMethod.Network,
                    EnableSsl = _settings.SmtpEnableSsl,
                    Timeout = _settings.SmtpClientTimeout
                };
                if (_settings.SmtpUseAuthentication)
                {
                    _smtpClient.UseDefaultCredentials = false;
                    _smtpClient.Credentials = new NetworkCredential(_settings.SmtpUsername, _settings.DecryptedSmtpPassword);
                }
            }
        }

        public bool Deliver(MailDefinition mailDefinition)
        {
            if (_license is null || _settings is null)
            {
                LogHandler.Log.Warn("Mail delivery for mail with subject '" + mailDefinition.GetSubject() + "' cancelled due to missing license/settings");
                return false;
            }

            // Splits the destination list on semicolons, trims each entry and drops blank ones.
            // For example, "ops; ;it" gives ["ops", "it"].
            string[] mailDestinationAddresses = _settings.MailDestinationAddress?.Split(';').Select(x => x.Trim()).Where(x => !string.IsNullOrWhiteSpace(x))?.ToArray();
            // Without a sender or at least one recipient, nothing is sent and false is returned,
            // without logging.
            if (string.IsNullOrWhiteSpace(_settings.MailSourceAddress) || (mailDestinationAddresses?.Length ?? 0) <= 0)
            {
                return false;
            }

            using MailMessage mailMessage = new MailMessage
            {
                From = new MailAddress(_settings.MailSourceAddress),
                Subject = mailDefinition.GetSubject(),
                Body = mailDefinition.GetBody(),
                IsBodyHtml = true,
            };

            string licenseMailDomain = _license.MailDomain;
            foreach (string mailDestinationAddress in mailDestinationAddresses)
            {
                // Each entry is joined directly to the license mail domain, with no separator
                // added.
                mailMessage.To.Add(mailDestinationAddress + licenseMailDomain);
            }

            lock (_lock)
            {
                try
                {
                    // Any exception thrown while sending, such as an SMTP timeout, is logged and
                    // reported as false instead of being rethrown.
                    _smtpClient.Send(mailMessage);
                }
                catch (Exception ex)
                {
                    LogHandler.Log.Error(ex);
                    return false;
                }

                LogHandler.Log.Debug("Mail with the subject '" + mailMessage.Subject + "' sent");
            }

            return true;
        }
    }
}

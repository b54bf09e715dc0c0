/*
 * Checks the shared mailing code in two ways. First, a mail built by MailDefinitionFactory for an
 * event takes its subject and HTML body from the given object's properties. Second, Mailman
 * constructed with a null first argument returns false from Deliver.
 */
using EmergencyShutdown.Shared.Mailing;
using EmergencyShutdown.Shared.MVVM.Models;
using Xunit;

namespace EmergencyShutdown.Tests
{
    public class SharedMailingTests
    {
        [Fact]
        public void MailDefinitionRendersSubjectAndBodyFromTheObjectsProperties()
        {
            var ups = new Ups { Name = "UPS-A", InternetProtocolAddress = "127.0.0.1", BatteryCapacityInPercent = "87" };

            var mail = MailDefinitionFactory.Create(MailDefinitionFactory.MailEvent.UpsOnBattery, ups);

            Assert.Contains("UPS-A", mail.GetSubject());
            var body = mail.GetBody();
            Assert.Contains("<html>", body);
            Assert.Contains("87", body);
            // The body may not keep any double-bracket marker after the object's values are filled
            // in.
            Assert.DoesNotContain("[[", body);
        }

        [Fact]
        public void MailmanRefusesDeliveryWithoutLicense()
        {
            var settings = new Settings { SmtpServerAddress = "127.0.0.1", MailSourceAddress = "a@b.c", MailDestinationAddress = "d" };
            var mailman = new Mailman(null, settings);

            // A TestMail built over a bare object still goes through Deliver, and only the false
            // result is checked.
            Assert.False(mailman.Deliver(MailDefinitionFactory.Create(MailDefinitionFactory.MailEvent.TestMail, new object())));
        }
    }
}

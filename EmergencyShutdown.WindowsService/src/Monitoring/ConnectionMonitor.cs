/*
 * Shared connection test for the host and vCenter monitors. A subclass supplies a new session and
 * reports whether the task manager already holds a connected one, and DoTest combines the two to
 * decide whether the endpoint is reachable. The credentials object passed to the constructor feeds
 * both the failure text and the failure mail.
 */
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.Mailing;
using EmergencyShutdown.Shared.vSphere;
using System.Threading.Tasks;
using EmergencyShutdown.Shared.MVVM.Models;
using Vim25Api;

namespace EmergencyShutdown.WindowsService.Monitoring
{
    public abstract class ConnectionMonitor : Monitor
    {
        private readonly MailDefinitionFactory.MailEvent _failureMailEvent;

        public CredentialsWithUrl CredentialsWithUrlInstance { get; set; }

        public override MailBuffer.Item FailureMailItem => new MailBuffer.Item(_failureMailEvent, CredentialsWithUrlInstance);

        /// <summary>
        /// The type name comes from the runtime object, so a Host instance gives "Connection to
        /// Host at ... failed".
        /// </summary>
        public override string FailureMessage => "Connection to " + CredentialsWithUrlInstance.GetType().Name + " at " + CredentialsWithUrlInstance.Url + " failed";

        protected abstract bool IsExistingSessionConnected();
        protected abstract BaseSession GetSession();

        protected ConnectionMonitor(CredentialsWithUrl credentialsWithUrl, MailDefinitionFactory.MailEvent failureMailEvent)
        {
            CredentialsWithUrlInstance = credentialsWithUrl;
            _failureMailEvent = failureMailEvent;
        }

        protected override async Task<bool> DoTest()
        {
            var session = GetSession();
            // Because || short-circuits, a login is only attempted when no connected session
            // already exists in the task manager.
            if (IsExistingSessionConnected() || session.EnsureLogin(null, 120000))
            {
                if (session.State == BaseSession.BaseSessionState.Connected)
                {
                    //logout if login info was either not retrieved from an existing session or if login was successfully made
                    session.Logout();
                }
                // Either check passing is enough for success, even if the fresh session never
                // logged in.
                return true;
            }

            //login failed
            return false;
        }
    }
}

/*
 * Base for repeated checks. RunTest runs the subclass's DoTest and counts back-to-back failures,
 * while subclasses supply the text and mail item used to report a failure.
 */
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.Database;
using EmergencyShutdown.Shared.vSphere;
using System;
using System.Threading.Tasks;
using EmergencyShutdown.Shared.Mailing;
using Vim25Api;

namespace EmergencyShutdown.WindowsService.Monitoring
{
    public abstract class Monitor
    {
        public abstract MailBuffer.Item FailureMailItem { get; }

        public abstract string FailureMessage { get; }

        protected abstract Task<bool> DoTest();
        public async Task RunTest()
        {
            if (await DoTest())
            {
                //reset state
                ConsecutiveFailureCount = 0;
                return;
            }

            // For example, fail, fail, success gives counts of 1, 2, then 0.
            ConsecutiveFailureCount++;

        }

        public int ConsecutiveFailureCount { get; private set; }
    }
}

/*
 * Checks that a script configured for a physical host or VM is usable. The script file must exist,
 * and when a test script is configured it must run within the configured wait period and end by
 * outputting 0. Missing files, a timeout, an abnormal PowerShell end state or a non-zero last
 * output all count as failure in Monitor's failure count.
 */
using EmergencyShutdown.Shared;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.Mailing;
using System;
using System.IO;
using System.Threading.Tasks;
using System.Threading;

namespace EmergencyShutdown.WindowsService.Monitoring
{
    public class ScriptMonitor : Monitor
    {
        public override MailBuffer.Item FailureMailItem => new MailBuffer.Item(MailDefinitionFactory.MailEvent.ScriptTestFailure, Script);

        public override string FailureMessage => $"Test script ({Script.TestScriptPath}) execution failed for script with ID {Script.ScriptId}";

        public Shared.MVVM.Models.Script Script { get; }

        public ScriptMonitor(Shared.MVVM.Models.Script script)
        {
            Script = script;
        }

        protected override async Task<bool> DoTest()
        {
            //Determine Name for logging
            string ScriptParentName = Script.PhysicalHost?.Name
                                      ?? (Script.VirtualMachine == null ? Script.ScriptId.ToString() : "VM " + Script.VirtualMachine.Name);
            // The parent name is the physical host's name if set, otherwise "VM " plus the VM
            // name, and the script ID when neither exists.
            string scriptIdentifier = ScriptParentName + " (" + Script.TestScriptPath + ")";

            //Check file existence
            if (!File.Exists(Script.ScriptPath))
            {
                LogHandler.Log.Warn($"Script '{scriptIdentifier}': configured file not found '{Script.ScriptPath}'");
                return false;
            }

            //test a null-script
            if (string.IsNullOrEmpty(Script.TestScriptPath))
            {
                // A null or empty test path means there is nothing to run, so the script passes
                // once its main file exists.
                return true;
            }

            //Check tester-file existence for non-null-tester
            if (!File.Exists(Script.TestScriptPath))
            {
                LogHandler.Log.Warn($"Script '{scriptIdentifier}': file not found");
                return false;
            }

            //run
            var errorDataHandler = Shared.MVVM.Models.Script.GenerateErrorDataHandler(scriptIdentifier);

            var scriptCancellationTokenSource = new CancellationTokenSource();
            var scriptTask = Shared.MVVM.Models.Script.RunAsync(Script.TestScriptPath, scriptCancellationTokenSource.Token, errorDataHandler);

            // For example, a setting of 5 minutes gives 5 * 60 * 1000 = 300000 ms.
            int monitoringTaskScriptWaitPeriodInMilliseconds = Pendulum.Settings.MonitoringTaskTestScriptWaitPeriodInMinutes * 60 * 1000;
            // The delay races the script; if the delay finishes first, WhenAny returns it and the
            // run is treated as timed out.
            if (await Task.WhenAny(scriptTask, Task.Delay(monitoringTaskScriptWaitPeriodInMilliseconds)) != scriptTask)
            {
                //script task has NOT finished execution
                scriptCancellationTokenSource.Cancel();
                // Cancellation only signals the token passed to RunAsync; the script task is not
                // awaited on this path.
                LogHandler.Log.Warn($"Script '{scriptIdentifier}' finished with error: timeout hit");
                return false;
            }

            //Script finished in time, evaluate result
            return EvaluateTestScriptRun(scriptIdentifier, await scriptTask);
        }

        private bool EvaluateTestScriptRun(string scriptIdentifier, ScriptResult result)
        {
            // The checks run in order and the first failing one sets the message, so later
            // conditions are only evaluated when earlier ones pass.
            string error = "";
            if (result.PsInvocationState != System.Management.Automation.PSInvocationState.Completed)
            {
                error = $"Finished with abnormal status '{result.PsInvocationState}'";
            }
            else if (result.Output.Count <= 0)
            {
                error = "Return code indicating success/failure expected: 0 or 1. None found.";
            }
            else if (!int.TryParse(result.Output[result.Output.Count - 1]?.BaseObject?.ToString(), out int testerReturnValue))
            {
                error = $"Return code 0 or 1 expected. Failed to parse '{result.Output[result.Output.Count - 1]?.BaseObject ?? "NULL"}' as int";
            }
            else if (testerReturnValue != 0)
            {
                // Only the last output object is read: output ending in "0" passes, while "1" or
                // "2" ends up here.
                error = $"Return code indicates script failure: {testerReturnValue}";
            }

            //check for and relay errors
            if (!string.IsNullOrEmpty(error))
            {
                LogHandler.Log.Error($"Test script '{scriptIdentifier}' finished with error: {error}");
                return false;
            }

            //Log success
            LogHandler.Log.Debug($"Test script '{scriptIdentifier}': Execution successful");
            return true;
        }
    }
}

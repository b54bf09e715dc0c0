/*
 * Tests Script.RunAsync against PowerShell files written to the temp directory. Each test writes a
 * script, awaits RunAsync with a cancellation token and, if wanted, handlers for error and verbose
 * records, then checks the invocation state and output in the returned result. Together the tests
 * cover a normal completion, a terminating error and a stop caused by cancellation.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Threading;
using System.Threading.Tasks;
using EmergencyShutdown.Shared.MVVM.Models;
using Xunit;

namespace EmergencyShutdown.Tests
{
    public class SharedScriptTests
    {
        private static string WriteScript(string text)
        {
            // A random file name keeps each script's path distinct within the shared temp
            // directory.
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ps1");
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public async Task RunAsyncReturnsOutputAndFeedsErrorAndVerboseHandlers()
        {
            var errors = new List<string>();
            var verbose = new List<string>();
            // Write-Error is non-terminating, so the run still completes, and only the two bare
            // values 'done' and 0 reach the output.
            var path = WriteScript("Write-Verbose 'checking'\nWrite-Error 'disk missing'\n'done'\n0\n");

            // Each handler gets the record collection as its sender and the new record's position
            // in e.Index, so it can read the record just added.
            var result = await Script.RunAsync(path, CancellationToken.None,
                (s, e) => errors.Add(((PSDataCollection<ErrorRecord>)s)[e.Index].Exception.Message),
                (s, e) => verbose.Add(((PSDataCollection<VerboseRecord>)s)[e.Index].Message));

            Assert.Equal(PSInvocationState.Completed, result.PsInvocationState);
            // Output items come wrapped as PSObject; BaseObject unwraps them, so the string "done"
            // and the integer 0 compare as plain values.
            Assert.Equal(new object[] { "done", 0 }, result.Output.Select(o => o.BaseObject));
            Assert.Contains("disk missing", errors.Single());
            Assert.Equal("checking", verbose.Single());
        }

        [Fact]
        public async Task RunAsyncFailsOnThrowAndStopsWhenCancelled()
        {
            // A throw is a terminating error, so the invocation ends Failed instead of Completed.
            var failed = await Script.RunAsync(WriteScript("throw 'boom'"), CancellationToken.None);
            Assert.Equal(PSInvocationState.Failed, failed.PsInvocationState);

            // The token cancels after 1000 ms while the script sleeps 60 s, so finishing well
            // under 20 s shows that cancellation stops the pipeline instead of waiting for it.
            var cts = new CancellationTokenSource(1000);
            var watch = System.Diagnostics.Stopwatch.StartNew();
            var stopped = await Script.RunAsync(WriteScript("Start-Sleep 60"), cts.Token);
            Assert.Equal(PSInvocationState.Stopped, stopped.PsInvocationState);
            Assert.True(watch.Elapsed.TotalSeconds < 20);
        }
    }
}

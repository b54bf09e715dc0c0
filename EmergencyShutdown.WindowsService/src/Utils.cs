using EmergencyShutdown.Shared.Database;
using EmergencyShutdown.Shared.MVVM.Models;
using EmergencyShutdown.Shared.MVVM.Utils;
using EmergencyShutdown.WindowsService.HostVisitor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EmergencyShutdown.WindowsService
{
    public class Utils
    {
        /// <summary>
        /// Checks for changes in associated UPS devices from a given host and updates depending ups/ups-tasks
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        public static void UpdateUpsAfterHostChange(Host before, Host after)
        {
            IEnumerable<int> upsIdsPriorToChange = before?.UpsHosts.Select(hua => hua.UpsId) ?? new List<int>();
            IEnumerable<int> upsIdsAfterChange = after?.UpsHosts.Select(hua => hua.UpsId) ?? new List<int>();

            //take symmetric difference (ids which are contained in one set but not the other....
            var difference = new HashSet<int>(upsIdsPriorToChange);
            difference.SymmetricExceptWith(upsIdsAfterChange);

            using (var context = new HypnOsContext())
            {
                foreach (int upsId in difference)
                {
                    Ups deviatingUps = HypnOsTaskManager.UpsTaskDictionary.Keys.SingleOrDefault(u => u.UpsId == upsId);

                    if (deviatingUps != null)
                    {
                        //update ups data from DB since there may be more changes which currently get completely ignored (like RemoteShutdowns
                        deviatingUps.UpsHosts = context.HostUpsAssignment.Where(hua => hua.UpsId == upsId).ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Check for changes in physical hosts and updates UPS-dependencies
        /// </summary>
        public static void UpdateUpsAfterPhysicalHostChange()
        {
            var knownUps = HypnOsTaskManager.UpsTaskDictionary.Keys;

            using (var context = new HypnOsContext())
            {
                foreach (var ups in knownUps)
                {
                    //update ups data from DB since there may be more changes which currently get completely igored (like RemoteShutdowns..)
                    ups.UpsPhysicalHosts = context.PhysicalHostUpsAssignment.Where(phua => phua.UpsId == ups.UpsId).ToArray();
                }
            }
        }

        /// <summary>
        /// Returns a task that wraps the given script task so that the script task will have at most "timeoutInSeconds" seconds to finish.
        /// The given script task is not stopped but it is flagged as being finished with a timeout.
        ///The given script task is not stopped if the parameter "timeoutInSeconds" is larger than the wait time set at the script object.
        ///If the script hits the timeout regardless, then the script object will have the property "Timeout" set to true.
        /// </summary>
        /// <param name="script">Script to manipulate</param>
        /// <param name="scriptTask">the script task that has to be monitored</param>
        /// <param name="timeoutInSeconds">maximum seconds the scirpt may run. Defaults to int.maxvalue</param>
        /// <returns></returns>
        public static async Task WrapScriptTaskWithTimeout(Script script, Task scriptTask, int timeoutInSeconds = int.MaxValue)
        {
            int secondsToWaitForScript = Math.Min(timeoutInSeconds, script.ExecutionWaitPeriodInSeconds);
            if (await Task.WhenAny(scriptTask, Task.Delay(secondsToWaitForScript * 1000)) != scriptTask)
            {
                //script task has NOT finished execution -> flag as timeout
                //the underlying task IS still running and IS keeping a session open on the host/vc.
                script.IsTimeout = true;
            }
        }
    }
}

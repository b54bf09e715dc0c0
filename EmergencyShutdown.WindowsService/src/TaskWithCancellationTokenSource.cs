/*
 * Pairs a Task with the CancellationTokenSource that can cancel it, in one settable holder.
 */
using System.Threading;
using System.Threading.Tasks;

namespace EmergencyShutdown.WindowsService
{
    public class TaskWithCancellationTokenSource
    {
        public Task Task { get; set; }
        public CancellationTokenSource CancellationTokenSource { get; set; }


    }
}

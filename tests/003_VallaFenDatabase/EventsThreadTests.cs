using System.Diagnostics;
using System.Threading;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.VallaFenDatabase
{
    public class EventsThreadTests
    {
        [Fact]
        public void PausedLoop_Sleeps()
        {
            EventsThread events = new EventsThread(string.Empty) { Paused = true };
            events.Open();
            try
            {
                double before = Process.GetCurrentProcess().TotalProcessorTime.TotalMilliseconds;
                Thread.Sleep(1000);
                // A paused loop that spins takes a whole core for the second.
                Assert.InRange(Process.GetCurrentProcess().TotalProcessorTime.TotalMilliseconds - before, 0, 500);
            }
            finally
            {
                events.Close();
            }
        }
    }
}

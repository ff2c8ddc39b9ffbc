/*
 * Opens an EventsThread created with Paused set and expects PollingLoop.SleepingSamples on it to
 * fall in the inclusive range 15 to 20.
 */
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
                Assert.InRange(PollingLoop.SleepingSamples(events), 15, 20);
            }
            finally
            {
                // Closing in finally stops the thread even when the range check fails.
                events.Close();
            }
        }
    }
}

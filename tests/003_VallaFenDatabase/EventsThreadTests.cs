using System.Reflection;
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
                Thread loop = (Thread)typeof(EventsThread).GetField("_thread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(events);
                int sleeping = 0;
                for (int i = 0; i < 20; i++)
                {
                    Thread.Sleep(10);
                    if ((loop.ThreadState & ThreadState.WaitSleepJoin) != 0) sleeping++;
                }
                // A paused loop that spins is found running; one that waits, asleep.
                Assert.InRange(sleeping, 15, 20);
            }
            finally
            {
                events.Close();
            }
        }
    }
}

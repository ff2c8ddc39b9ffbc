using System.Reflection;
using System.Threading;

namespace Enterprise.Tests
{
    /// <summary>Samples the polling thread (field _thread) of a paused events or GS thread.</summary>
    internal static class PollingLoop
    {
        /// <summary>How many of 20 looks, 10 ms apart, find the thread asleep: a loop that spins is found running.</summary>
        public static int SleepingSamples(object owner)
        {
            Thread loop = (Thread)owner.GetType().GetField("_thread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
            int sleeping = 0;
            for (int i = 0; i < 20; i++)
            {
                Thread.Sleep(10);
                if ((loop.ThreadState & ThreadState.WaitSleepJoin) != 0) sleeping++;
            }
            return sleeping;
        }
    }
}

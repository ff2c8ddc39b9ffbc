/*
 * Runs GSThread against a seeded archive and checks what its handlers receive. A new archive row
 * must arrive once through OnMonitorRead. OnSettingChanged must fire once on start and again after
 * gsRefreshSetting, and Close must leave the thread Closed. A second test checks that a paused
 * loop sleeps.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using SelriVex.GS.WorkingThread;
using VallaFen.Core;
using Xunit;

namespace Enterprise.Tests.SelriVexGSWorkingThread
{
    public class GSThreadTests
    {
        [Fact]
        public void PollerHandsOnNewEventsOnceAndTellsOfSettingChanges()
        {
            using (SqlStandIn server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/04_monitor.sql", "046_SelriVexGSDatabase/sql/gs.sql"))
            {
                using (SqlConnection connection = new SqlConnection(server.ConnectionString))
                {
                    connection.Open();
                    // One archive row, noted 'door opened', is written before the thread opens so
                    // its polling can find it.
                    new SqlCommand("insert into Archiv (ID_Osoba, HWRidiciModul, HWSitovyModul, KodKarty, KodUdalosti, Duvod, DatumACas, Poznamka) " +
                        "values (0, 1, 2, '', 251, 0, getdate(), 'door opened')", connection).ExecuteNonQuery();
                }

                GSThread thread = new GSThread(server.ConnectionString);
                int settingChanges = 0;
                // Handlers run on the polling thread, so events go into a concurrent queue and the
                // counter is raised with Interlocked.
                var events = new System.Collections.Concurrent.ConcurrentQueue<ArchiveEvent>();
                Exception failure = null;
                thread.OnSettingChanged += (s, e) => Interlocked.Increment(ref settingChanges);
                thread.OnMonitorRead += (s, monitor) =>
                {
                    if (monitor.Exception != null) failure = monitor.Exception;
                    foreach (ArchiveEvent e in monitor.Events) events.Enqueue(e);
                };
                thread.Open();
                try
                {
                    // Waits up to 20 seconds for the first event or a reported exception,
                    // whichever comes first.
                    SpinWait.SpinUntil(() => events.Count > 0 || failure != null, 20000);
                    Assert.Null(failure);
                    // The extra second lets further polls run, so a repeated delivery of the same
                    // row would show up in the count.
                    Thread.Sleep(1000);
                    // The event comes once: later polls ask only for newer ones.
                    ArchiveEvent archived = Assert.Single(events);
                    Assert.Equal("door opened", archived.Note);
                    // One setting change is counted from startup, before the stored procedure is
                    // run.
                    Assert.Equal(1, settingChanges);

                    using (SqlConnection connection = new SqlConnection(server.ConnectionString))
                    {
                        connection.Open();
                        new SqlCommand("gsRefreshSetting", connection) { CommandType = System.Data.CommandType.StoredProcedure }.ExecuteNonQuery();
                    }
                    SpinWait.SpinUntil(() => settingChanges == 2, 10000);
                    Assert.Equal(2, settingChanges);
                }
                finally
                {
                    thread.Close();
                }
                Assert.Equal(GSThread.ThreadStatuses.Closed, thread.ThreadStatus);
            }
        }

        [Fact]
        public void PausedLoop_Sleeps()
        {
            // No database is prepared here; the paused thread is only sampled for sleeping.
            GSThread thread = new GSThread(string.Empty) { Paused = true };
            thread.Open();
            try
            {
                Assert.InRange(PollingLoop.SleepingSamples(thread), 15, 20);
            }
            finally
            {
                thread.Close();
            }
        }
    }
}

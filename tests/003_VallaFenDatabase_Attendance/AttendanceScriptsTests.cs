/*
 * Installs the attendance scripts through ScriptLoader on a database loaded with the core SQL
 * script, then checks the attendance calls of IDDatabase against it. These calls cover events with
 * their history, status deletion, reader archive rows turned into events by a binding rule, month
 * boundaries and binding rule deletion. The static constructor copies the packed scripts first.
 * Each test then goes through Installed, which logs in and runs the three create scripts in
 * version order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolvaTia.Core;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.AttendanceScripts
{
    /// <summary>
    /// The attendance extension installed from the packed nd1-3.zs through ScriptLoader, as 007's
    /// MainWindow_Load runs it, then the attendance jobs through IDDatabase as 007 calls them.
    /// </summary>
    public class AttendanceScriptsTests
    {
        /// <summary>
        /// Runs once before the class is first used, so the scripts are already in place when any
        /// test calls Installed.
        /// </summary>
        static AttendanceScriptsTests()
        {
            PlaceScripts();
        }

        /// <summary>xunit runs a shadow copy of the assemblies: the packed scripts go beside it, as beside the program's.</summary>
        internal static void PlaceScripts()
        {
            // CodeBase is a URI for where the assembly was built, and Uri.LocalPath turns it into
            // a folder path. Location is the folder the assembly was actually loaded from, which
            // is where ScriptLoader looks.
            string built = Path.GetDirectoryName(new Uri(typeof(ScriptInfo).Assembly.CodeBase).LocalPath);
            string loaded = Path.GetDirectoryName(typeof(ScriptInfo).Assembly.Location);
            // The ? wildcard matches exactly one character, so nd1.zs matches and nd10.zs does
            // not. Overwriting replaces a copy left over from an earlier run.
            foreach (string file in Directory.GetFiles(built, "nd?.zs"))
                File.Copy(file, Path.Combine(loaded, Path.GetFileName(file)), true);
        }

        /// <summary>
        /// Returns an open database that already has the Login result stored in LoggedInUser, so
        /// callers can save at once.
        /// </summary>
        static IDDatabase Open(SqlStandIn server)
        {
            var database = new IDDatabase(server.ConnectionString, false);
            database.Open();
            database.LoggedInUser = database.Login("Administrator", "admin");
            return database;
        }

        /// <summary>
        /// Loads the named install script, then runs its subscripts in index order on one
        /// connection opened for them all. An exception from any subscript ends the loop at that
        /// index.
        /// </summary>
        static void Run(IDDatabase database, string fileName)
        {
            var script = new ScriptLoader(fileName, ScriptLoader.ScriptFileTypes.Install, database.ConnectionString);
            script.LoadScript();
            script.OpenConnection();
            for (int i = 0; i < script.Script.Count; i++)
                script.ExecSubscript(i);
            script.CloseConnection();
        }

        /// <summary>
        /// Runs the v1, v2 and v3 create scripts in that order on the same database that is
        /// returned open and logged in.
        /// </summary>
        static IDDatabase Installed(SqlStandIn server)
        {
            IDDatabase database = Open(server);
            Run(database, ScriptInfo.nDochazka_v1_CreateFileName);
            Run(database, ScriptInfo.nDochazka_v2_CreateFileName);
            Run(database, ScriptInfo.nDochazka_v3_CreateFileName);
            return database;
        }

        /// <summary>
        /// Saves a person under the root folder so that it has the Id that the later events and
        /// cards refer to.
        /// </summary>
        static IDPerson NewPerson(IDDatabase database)
        {
            var person = new IDPerson(database.LoadRootIDStromItem()) { Name = "Jan", Family = "Novák" };
            database.SaveIDPerson(person);
            return person;
        }

        [Fact]
        public void Events_SavedForAPerson_LoadBack_AndKeepTheirHistory()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                IDDatabase database = Installed(server);
                IDPerson person = NewPerson(database);
                // The third argument comes back as IdStatus: 255 for this 08:00 event and 0 for
                // the 16:30 event below.
                var entry = new IDEvent(new DateTime(2026, 3, 2, 8, 0, 0), 0, 255, 0, person.Id, 0, "", DateTime.Now);
                var exit = new IDEvent(new DateTime(2026, 3, 2, 16, 30, 0), 0, 0, 0, person.Id, 0, "", DateTime.Now);
                database.SaveDochazka(entry);
                database.SaveDochazka(exit);
                // Ids follow save order: the exit, saved second, must get a larger Id than the
                // entry, and the entry must get a positive one.
                Assert.True(exit.Id > entry.Id && entry.Id > 0);

                // Month 3 lists both events in time order with their statuses, and month 4 lists
                // none.
                IDEventList events = database.LoadIDEventList(person.Id, 3, 2026, false);
                Assert.Equal(new[] { (entry.Id, 255), (exit.Id, 0) }, events.Cast<IDEvent>().Select(e => (e.Id, e.IdStatus)));
                Assert.Empty(database.LoadIDEventList(person.Id, 4, 2026, false));

                // Saving an already saved event again updates it in place; the exit moves to 17:00
                // with a change description.
                exit.EventDateTime = new DateTime(2026, 3, 2, 17, 0, 0);
                exit.ChangeDescription = "late";
                database.SaveDochazka(exit);
                database.DeleteIDEvent(entry);

                Assert.Equal(new[] { exit.Id }, database.LoadIDEventList(person.Id, 3, 2026, false).Cast<IDEvent>().Select(e => e.Id));
                // The edited exit has two history items, and the second one carries the new
                // description. The deleted entry also has two, so the test expects a delete to add
                // a history item just as an edit does.
                List<IDEventHistoryItem> history = database.LoadIDEventHistory(exit);
                Assert.Equal(2, history.Count);
                Assert.Equal("late", history[1].Item.ChangeDescription);
                Assert.Equal(2, database.LoadIDEventHistory(entry).Count);
            }
        }

        [Fact]
        public void DeletedStatus_LeavesTheList_ButStillLoadsById()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                IDDatabase database = Installed(server);
                // Status 7 with shortcut L.
                var status = new IDStatus(7, "Lékař", "", "L", 0, "FFFFFF", "000000", IDStatus.AccountFlag.Fund, 0, 0, 0, IDStatus.TermFlag.Short);
                database.SaveIDStatus(status);
                Assert.Contains(database.LoadIDStatusCollection().Cast<IDStatus>(), s => s.Id == 7 && s.Shortcut == "L");

                // After the delete the status drops out of the collection, yet LoadIDStatus(7)
                // still returns it with its name.
                database.DeleteIDStatus(status);

                Assert.DoesNotContain(database.LoadIDStatusCollection().Cast<IDStatus>(), s => s.Id == 7);
                Assert.Equal("Lékař", database.LoadIDStatus(7).Name);
            }
        }

        [Fact]
        public void ReaderEvent_WithABoundKey_BecomesAnAttendanceEvent()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                IDDatabase database = Installed(server);
                IDPerson person = NewPerson(database);
                // The card is bound to the person, which is what lets an archive row carrying its
                // code become that person's event.
                database.SaveIDCard(new IDCard { Code = new IDCardCode("00000000000000AB"), Text = "K1", IDPerson = person.Id });
                database.SaveBindingRule(new BindingRule(1, 2, 5, 255));
                // The archive rows carry the code in IDCardCode's own string form, the same object
                // type the card was saved with.
                string code = new IDCardCode("00000000000000AB").ToString();

                // Of the three rows only the 08:00 row matches the rule's values 1, 2 and 5. The
                // 09:00 row has 6 in place of 5 and the 10:00 row has 3 in place of 2. So the list
                // yields exactly one event, and it carries the rule's 255 as its status.
                database.SaveToArchive(1, 2, code, 1, 5, new DateTime(2026, 3, 2, 8, 0, 0));
                database.SaveToArchive(1, 2, code, 1, 6, new DateTime(2026, 3, 2, 9, 0, 0));
                database.SaveToArchive(1, 3, code, 1, 5, new DateTime(2026, 3, 2, 10, 0, 0));

                IDEvent ev = database.LoadIDEventList(person.Id, 3, 2026, false).Cast<IDEvent>().Single();
                Assert.Equal((new DateTime(2026, 3, 2, 8, 0, 0), 255), (ev.EventDateTime, ev.IdStatus));
                // Passing true still yields exactly that one event.
                Assert.Single(database.LoadIDEventList(person.Id, 3, 2026, true));
            }
        }

        [Fact]
        public void MonthList_EndsWithAnExitAtMidnightOfTheNextMonth()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                IDDatabase database = Installed(server);
                IDPerson person = NewPerson(database);
                // A 22:00 entry on the last day of month 3, an exit at 00:00 on the first day of
                // month 4 and an 08:00 entry later that day.
                database.SaveDochazka(new IDEvent(new DateTime(2026, 3, 31, 22, 0, 0), 0, 255, 0, person.Id, 0, "", DateTime.Now));
                database.SaveDochazka(new IDEvent(new DateTime(2026, 4, 1, 0, 0, 0), 0, 0, 0, person.Id, 0, "", DateTime.Now));
                database.SaveDochazka(new IDEvent(new DateTime(2026, 4, 1, 8, 0, 0), 0, 255, 0, person.Id, 0, "", DateTime.Now));

                // The midnight exit is listed last for month 3 with status 0, while the 08:00
                // entry of month 4 is not listed.
                IDEvent last = database.LoadIDEventList(person.Id, 3, 2026, false).Cast<IDEvent>().Last();
                Assert.Equal((new DateTime(2026, 4, 1, 0, 0, 0), 0), (last.EventDateTime, last.IdStatus));
            }
        }

        [Fact]
        public void SavedBindingRule_CanBeDeleted()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            {
                IDDatabase database = Installed(server);
                var rule = new BindingRule(1, 2, 5, 255);
                database.SaveBindingRule(rule);

                // The empty result after deleting the only saved rule also means the installed
                // scripts are expected to add no rules of their own.
                database.DeleteBindingRule(rule);

                Assert.Empty(database.LoadBindingRuleCollection());
            }
        }
    }
}

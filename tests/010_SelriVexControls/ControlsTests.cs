/*
 * Hosts the event, credit and image views in real forms against servers built from the SQL
 * scripts, and reads back what a user would see. Host places a view and its toolbar buttons in a
 * form, shows the form and gives the view an administrator database. The views load
 * asynchronously, so tests call Pump to run the message loop until the grid is bound or a message
 * box is recorded. Execute seeds rows over a separate connection, and Modal answers the dialogs
 * and save prompts the controls open later. EventsView builds the shared setup for the events
 * tests, and the credit tests in the partial class reuse Host, Find, MenuItem and Pump.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelriVex.Controls;
using SelriVex.Dialogs;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.SelriVexControls
{
    /// <summary>The controls as a toolbar host shows them: in a form, given a database, read back.</summary>
    public partial class ControlsTests
    {
        /// <summary>
        /// Returns an open database logged in as Administrator, the user every hosted view runs
        /// under here.
        /// </summary>
        static IDDatabase Administrator(SqlStandIn server)
        {
            var database = new IDDatabase(server.ConnectionString, false);
            database.Open();
            database.LoggedInUser = database.Login("Administrator", "admin");
            return database;
        }

        static void Execute(SqlStandIn server, string sql)
        {
            // Each call opens its own connection and runs the whole text in one ExecuteNonQuery,
            // so several statements in one string run as one batch.
            using (var connection = new SqlConnection(server.ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Application.DoEvents lets work posted to the form's thread finish; the loop stops after
        /// 30 seconds without throwing, leaving the asserts that follow to report a timeout.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(30))
                Application.DoEvents();
        }

        [Fact]
        public void EventsArchive_PagesAndExportsTheEventsOfItsDatabase()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            using (var form = new Form())
            {
                IDDatabase database = Administrator(server);
                Execute(server, "insert into Archiv (HWRidiciModul, HWSitovyModul, KodUdalosti, Duvod, DatumACas, Poznamka, KodKarty) values (1, 2, 5, 0, '2024-01-01 08:00', 'first', '')");
                Execute(server, "insert into Archiv (HWRidiciModul, HWSitovyModul, KodUdalosti, Duvod, DatumACas, Poznamka, KodKarty) values (1, 2, 5, 0, '2024-01-02 08:00', 'second', '')");
                // The third row belongs to modules 9 and 9, which the module map below does not
                // list.
                Execute(server, "insert into Archiv (HWRidiciModul, HWSitovyModul, KodUdalosti, Duvod, DatumACas, Poznamka, KodKarty) values (9, 9, 5, 0, '2024-01-03 08:00', 'unassigned', '')");
                // The single key, 1 * 256 + 2 = 258, pairs HWRidiciModul 1 with HWSitovyModul 2 of
                // the first two rows; the 9, 9 row has no entry and never reaches a page.
                var modules = new System.Collections.Generic.Dictionary<int, IDModuleDefinition> { { 1 * 256 + 2, null } };
                DateTime from = new DateTime(2000, 1, 1), to = new DateTime(3000, 1, 1);

                // The paging thread the view reads: one event a page, newest first, other modules left out.
                var thread = new ArchiveEventsThread(from, to, modules, new System.Collections.Generic.List<WhereClause>(), database, 1, true);
                // OnPage may be raised on another thread, so pages go through a
                // BlockingCollection, and TryTake waits up to 30 seconds for each one.
                var pages = new System.Collections.Concurrent.BlockingCollection<string>();
                // Each page is recorded as its notes joined by commas, so a page of one event is
                // just that note.
                thread.OnPage += (sender, page) => pages.Add(string.Join(",", page.Select(e => e.Note)));
                thread.Open();
                thread.GetPage(0);
                Assert.True(pages.TryTake(out string first, 30000));
                // NextPage is called only once both pages have loaded: two pages of one event each
                // for the two listed rows.
                Pump(() => thread.PagesLoaded == 2);
                thread.NextPage();
                Assert.True(pages.TryTake(out string second, 30000));
                // With newest first, the later row "second" is page 0 and "first" is page 1, and
                // CurrentPage is now 1.
                Assert.Equal(("second", "first", 1), (first, second, thread.CurrentPage));

                // The export the view starts, with the columns of its own grid.
                var control = new EventsViewControl(form);
                // A view is built here only for its grid, whose Columns the export writes.
                DataGridView grid = control.Controls.Find("dataGridViewSystemEvents", true).OfType<DataGridView>().Single();
                string file = Path.GetTempFileName();
                var save = new SaveEventsThread(from, to, modules, new System.Collections.Generic.List<WhereClause>(), database, file, ';', false, false, false, grid.Columns);
                bool closed = false;
                // OnClose marks the end of the export, and the pump waits for it.
                save.OnClose += (sender, e) => closed = true;
                save.Open();
                Pump(() => closed);
                string[] lines = File.ReadAllLines(file);
                // Exactly two lines, one per listed event: "first" before "second", and the
                // unassigned event is absent.
                Assert.Equal(2, lines.Length);
                Assert.Contains("first", lines[0]);
                Assert.Contains("second", lines[1]);
            }
        }

        /// <summary>The control as a toolbar host shows it: in the form, its buttons on the toolbar, given the database.</summary>
        static IControl Host(Form form, UserControl control, SqlStandIn server)
        {
            // WinForms docks controls last in the collection first, so adding the filled view
            // before the toolbar lets the toolbar take the top strip and the view the rest,
            // instead of the view sliding under the toolbar.
            control.Dock = DockStyle.Fill;
            var toolbar = new FlowLayoutPanel { Dock = DockStyle.Top };
            form.Controls.Add(control);
            form.Controls.Add(toolbar);
            IControl view = (IControl)control;
            // The view's own buttons go onto the toolbar, where tests find them through
            // view.Buttons.
            toolbar.Controls.AddRange(view.Buttons.ToArray());
            form.Show();
            // The database is given after Show; the returned IControl lets a test call
            // RefreshData.
            view.Database = Administrator(server);
            return view;
        }

        /// <summary>The events view showing two events of the door module (and not one of an unknown module).</summary>
        static DataGridView EventsView(SqlStandIn server, Form form, EventsViewControl control)
        {
            Execute(server, "insert into RidiciModuly (HWRidiciModul, Nazev, Priznaky) values (1, 'Reception', 1)");
            Execute(server, "insert into SitoveModuly (HWSitovyModul, HW_RidiciModul, Nazev) values (2, 1, 'Door')");
            // The module names and the description of event code 5 on modules 1 and 2 give the
            // events their module and event text.
            Execute(server, "insert into Udalosti (HW_RidiciModul, HW_SitovyModul, KodUdalosti, Popis) values (1, 2, 5, 'Door opened')");
            Execute(server, "insert into Archiv (HWRidiciModul, HWSitovyModul, KodUdalosti, Duvod, DatumACas, Poznamka, KodKarty) values (1, 2, 5, 0, '2024-01-01 08:00', 'first', '')");
            Execute(server, "insert into Osoby (ID_Uzel, Jmeno, Prijmeni) values (1, 'Jan', 'Novák')");
            // Only the later event names a person, ID_Osoba 2, which the follow-user and folder
            // tests expect to be the person inserted just before it.
            Execute(server, "insert into Archiv (HWRidiciModul, HWSitovyModul, KodUdalosti, Duvod, DatumACas, Poznamka, KodKarty, ID_Osoba) values (1, 2, 5, 0, '2024-01-02 08:00', 'second', '', 2)");
            Execute(server, "insert into Archiv (HWRidiciModul, HWSitovyModul, KodUdalosti, Duvod, DatumACas, Poznamka, KodKarty) values (9, 9, 5, 0, '2024-01-03 08:00', 'unassigned', '')");
            var boxes = new MessageBoxes();
            // The MessageBoxes instance lives as long as the form, so message boxes raised by
            // later actions in the same test are still handled.
            form.Disposed += (sender, e) => boxes.Dispose();
            control.TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.AllEvents;
            Host(form, control, server).RefreshData();
            DataGridView grid = control.Controls.Find("dataGridViewSystemEvents", true).OfType<DataGridView>().Single();
            // The wait ends on either a bound list or a recorded message box, so an error box
            // stops it at once instead of after 30 seconds.
            Pump(() => grid.DataSource != null || boxes.Texts.Any());
            // Any recorded box text fails here and shows the error that stopped the load.
            Assert.Empty(boxes.Texts);
            return grid;
        }

        [Fact]
        public void EventsView_GivenItsDatabase_ShowsTheArchiveEventsOfItsModules()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            using (var form = new Form())
            {
                DataGridView grid = EventsView(server, form, new EventsViewControl(form));

                var shown = (System.Collections.Generic.List<ArchiveEvent>)grid.DataSource;
                // The notes are sorted, so the check does not depend on row order.
                Assert.Equal(new[] { "first", "second" }, shown.Select(e => e.Note).OrderBy(n => n));
                // Module and event text come from the seeded tables, matched on the event's
                // modules and code.
                Assert.Equal(("Door", "Door opened"), (shown[0].ModuleText, shown[0].EventText));
                // The grid shows exactly the two rows of the bound list.
                Assert.Equal(2, grid.Rows.Count);
            }
        }

        [Fact]
        public void EventsView_SavesTheSelectedEventsToTheChosenFile()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            using (var form = new Form())
            {
                var control = new EventsViewControl(form);
                DataGridView grid = EventsView(server, form, control);
                grid.ClearSelection();
                // Only the later event is selected.
                grid.Rows.Cast<DataGridViewRow>().Single(r => ((ArchiveEvent)r.DataBoundItem).Note == "second").Selected = true;
                string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".csv");
                // Both answers are registered before SaveResult, which opens the range dialog and
                // then the save dialog.
                Modal.Answer<SelectOutputRangeDialog>(range =>
                {
                    Modal.Find<RadioButton>(range, "radioButtonSelected").Checked = true;
                    Modal.Find<Button>(range, "buttonOK").PerformClick();
                });
                // SaveAs sets the file name the save dialog will return.
                Modal.SaveAs(file);

                control.SaveResult();

                string[] lines = File.ReadAllLines(file);
                File.Delete(file);
                // A header line plus the one selected event.
                Assert.Equal(2, lines.Length);
                // The Note column is found by its position in the header, so the check holds in
                // any column order; the lines are split on commas.
                Assert.Equal("second", lines[1].Split(',')[Array.IndexOf(lines[0].Split(','), "Note")]);
            }
        }

        [Fact]
        public void EventsView_FollowUser_OnARow_ShowsOnlyThatUsersEvents()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            using (var form = new Form())
            {
                var control = new EventsViewControl(form);
                DataGridView grid = EventsView(server, form, control);
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().Single(r => ((ArchiveEvent)r.DataBoundItem).Note == "second").Selected = true;

                // MenuItem runs the menu's Opening for the selected row first, so the clicked item
                // acts on that row's person.
                MenuItem(grid, "userToolStripMenuItem").PerformClick();
                Pump(() => grid.DataSource != null);

                ArchiveEvent shown = ((System.Collections.Generic.List<ArchiveEvent>)grid.DataSource).Single();
                var listed = (EventsViewConditionControl)Find<Panel>(control, "panelConditionsContainer").Controls.Cast<Control>().Single();
                // The listed condition is named "User: " followed by the person text of the event
                // shown.
                Assert.Equal(("second", "User: " + shown.PersonText), (shown.Note, listed.Condition.Name));
                Assert.Contains("Novák", shown.PersonText);
            }
        }

        [Fact]
        public void EventsView_FolderPickedForTheFilter_ShowsOnlyTheEventsOfItsPersons()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql"))
            using (var form = new Form())
            {
                var control = new EventsViewControl(form);
                DataGridView grid = EventsView(server, form, control);
                // The person named on the later event is moved to node 2 after the view has
                // loaded, so only the new folder condition can filter by it.
                Execute(server, "insert into Uzly (ID_Uzel, Nazev) values (1, 'Sklad') update Osoby set ID_Uzel = 2 where Prijmeni = 'Novák'");
                control.Buttons.Single(b => b.Name == "buttonAddNewCondition").PerformClick();
                // The folder dialog's answer is registered before the link handler that opens it;
                // it picks the first child of the tree's root.
                Modal.Answer<VallaFen.Dialogs.SelectIDStromItemDlg>(dialog =>
                {
                    TreeView tree = Modal.Find<TreeView>(dialog, "treeViewFolders");
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Modal.Find<Button>(dialog, "buttonOK").PerformClick();
                });
                // The folder link's click handler is called through reflection, with null for both
                // sender and arguments.
                control.GetType().GetMethod("linkLabelFolder_LinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { null, null });
                // Save asks for the condition's name, so the name dialog is answered beforehand.
                Modal.Answer<EditTextDlg>(dialog =>
                {
                    Modal.Find<TextBox>(dialog, "textBoxValue").Text = "Store";
                    Modal.Find<Button>(dialog, "buttonOK").PerformClick();
                });

                // Saved, the condition asks to refresh the view: the boxes that EventsView answers get Yes.
                Find<Button>(control, "buttonSave").PerformClick();
                Pump(() => grid.DataSource != null);

                // Only the event of the person in the chosen folder remains.
                Assert.Equal("second", ((System.Collections.Generic.List<ArchiveEvent>)grid.DataSource).Single().Note);
            }
        }

        [Fact]
        public void EventAndCreditViews_GiveTheGridTheFreeWidthOfALargeHost()
        {
            // Each view gets its own form, which is disposed at the end of its pass through the
            // loop.
            foreach (Func<Form, UserControl> view in new Func<Form, UserControl>[] { f => new EventsViewControl(f), f => new CreditUsersControl(f), f => new CreditViewControl(f) })
                using (var form = new Form { ClientSize = new System.Drawing.Size(1492, 800) })
                {
                    UserControl control = view(form);
                    control.Dock = DockStyle.Fill;
                    form.Controls.Add(control);
                    form.Show();
                    Control grid = control.Controls.Find(control is EventsViewControl ? "dataGridViewSystemEvents" : "dataGridViewCreditOperations", true).Single();
                    // The grid must be wider than half of 1492, i.e. more than 746 pixels; the
                    // message names the control and the width measured.
                    Assert.True(grid.Width > form.ClientSize.Width / 2, control.Name + " grid " + grid.Width);
                }
        }

        [Fact]
        public void CreditUsers_SellsCreditToTheChosenUserAndShowsTheBalance()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/03_credit.sql"))
            using (var form = new Form())
            using (var boxes = new MessageBoxes())
            {
                // A person with no credit rows yet, so the balance starts from nothing.
                Execute(server, "insert into Osoby (ID_Uzel, Jmeno, Prijmeni) values (1, 'Jan', 'Novák')");
                var control = new CreditUsersControl(form);
                IControl view = Host(form, control, server);
                var user = (TextBox)control.Controls.Find("textBoxUser", true).Single();
                user.Text = user.AutoCompleteCustomSource.Cast<string>().Single(name => name.Contains("Novák"));
                view.RefreshData();
                Label balance = (Label)control.Controls.Find("labelActualCreditValue", true).Single();
                // The balance reads 0 before any sale.
                Assert.Equal("0", balance.Text);

                // The sale dialog: 5 units, OK.
                Modal.Answer<crKreditZmenaDlg>(dialog =>
                {
                    Modal.Find<NumericUpDown>(dialog, "numericUpDownAmount").Value = 5;
                    Modal.Find<Button>(dialog, "buttonOK").PerformClick();
                });
                // Clicking sell opens the sale dialog answered above, and then the grid reloads.
                view.Buttons.Single(b => b.Name == "buttonSellCredit").PerformClick();
                DataGridView grid = (DataGridView)control.Controls.Find("dataGridViewCreditOperations", true).Single();
                // Waits for the reloaded grid or a recorded message box.
                Pump(() => grid.DataSource != null || boxes.Texts.Any());

                Assert.Empty(boxes.Texts);
                // After the 5-unit sale the balance reads 0 + 5 = 5.
                Assert.Equal("5", balance.Text);
                // The grid holds one operation, with a change of 5.
                Assert.Equal(5, ((System.Collections.Generic.List<CRKreditOperation>)grid.DataSource).Single().ZmenaKreditu);
            }
        }

        [Fact]
        public void CreditUsers_SavesTheShownPageOrTheSelectedOperations()
        {
            using (var server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/03_credit.sql"))
            using (var form = new Form())
            using (var boxes = new MessageBoxes())
            {
                // Two rows for the same person, each with its own note so the html can be searched
                // for it.
                Execute(server, @"insert into Osoby (ID_Uzel, Jmeno, Prijmeni) values (1, 'Jan', 'Novák')
                    insert into crOsobaKredit (Id_Osoba, Id_Operator, Id_KreditTypOperace, ZmenaKreditu, Poznamka) values (2, 1, 2, 5, 'first')
                    insert into crOsobaKredit (Id_Osoba, Id_Operator, Id_KreditTypOperace, ZmenaKreditu, Poznamka) values (2, 1, 2, 3, 'second')");
                var control = new CreditUsersControl(form);
                IControl view = Host(form, control, server);
                var user = (TextBox)control.Controls.Find("textBoxUser", true).Single();
                user.Text = user.AutoCompleteCustomSource.Cast<string>().Single(name => name.Contains("Novák"));
                view.RefreshData();
                DataGridView grid = (DataGridView)control.Controls.Find("dataGridViewCreditOperations", true).Single();
                Pump(() => grid.DataSource != null || boxes.Texts.Any());
                grid.ClearSelection();
                grid.Rows.Cast<DataGridViewRow>().Single(r => ((CRKreditOperation)r.DataBoundItem).Poznamka == "second").Selected = true;
                // The language a program sets at its start; the file names it in the html element.
                var manager = RALLARIO.Winform.Translations.TranslationManager.Manager;
                // The current language is kept and put back in finally, because the manager is
                // shared by every test in the process.
                var before = manager._activeLanguage;
                manager._activeLanguage = new RALLARIO.Winform.Translations.LanguageDefinition("EN", "English", "controls_test_en.xml");
                try
                {
                    // The same setup is saved twice: once for the shown page and once for the
                    // selected row.
                    foreach (var range in new[] { SelectOutputRangeWithSummaryDialog.Results.ActualPage, SelectOutputRangeWithSummaryDialog.Results.Selected })
                    {
                        string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".html");
                        Modal.Answer<SelectOutputRangeWithSummaryDialog>(dialog =>
                        {
                            // The radio button name is built from the enum name, e.g.
                            // radioButtonActualPage.
                            Modal.Find<RadioButton>(dialog, "radioButton" + range).Checked = true;
                            Modal.Find<Button>(dialog, "buttonOK").PerformClick();
                        });
                        Modal.SaveAs(file);

                        control.SaveResult();

                        string html = File.ReadAllText(file);
                        File.Delete(file);
                        Assert.Empty(boxes.Texts);
                        // The page file holds both notes and the selection file holds only
                        // "second", so "first" is expected exactly when the range is not Selected.
                        Assert.Equal((range != SelectOutputRangeWithSummaryDialog.Results.Selected, true), (html.Contains("first"), html.Contains("second")));
                    }
                }
                finally
                {
                    manager._activeLanguage = before;
                }
            }
        }

        [Fact]
        public void ImageMonitor_ShowsAnEventImageUntilItsTimeout()
        {
            using (var form = new Form())
            {
                var monitor = new ImageMonitor { Dock = DockStyle.Fill };
                form.Controls.Add(monitor);
                form.Show();
                // The event time 8:30 with the format HH:mm, and a 4 x 3 bitmap as the image.
                monitor.ShowImage("Vstup", System.Drawing.Color.Red, null, new DateTime(2024, 1, 2, 8, 30, 0), "HH:mm", new System.Drawing.Bitmap(4, 3), 1);

                var picture = (PictureBox)monitor.Controls.Find("pictureBoxEventImage", true).Single();
                // The description and the formatted time label read "Vstup" and "08:30".
                Assert.Equal(("Vstup", "08:30"), (monitor.Description, monitor.Controls.Find("labelEventDateTime", true).Single().Text));
                Assert.NotNull(picture.Image);
                // Waits until the monitor clears the picture, within Pump's 30 seconds.
                Pump(() => picture.Image == null);
                // Clearing removes the image and empties the description.
                Assert.Equal((null, string.Empty), (picture.Image, monitor.Description));
            }
        }
    }
}

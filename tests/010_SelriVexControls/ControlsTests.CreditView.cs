/*
 * Drives the credit operations view, hosted in a form, on a server built from the core and credit
 * scripts. Hosted seeds two persons and three credit rows, hosts the control through Host and
 * loads every operation. Refreshed is how the tests wait for a reload: it runs the reload, checks
 * that the grid was detached, and pumps messages until a new list is bound. Select and MenuItem
 * pick a row and run the grid's context menu as a user would, so tests can follow a user, find a
 * related operation and change a note. Modal answers each dialog an action opens, and the answer
 * is registered before the action runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelriVex.Controls;
using SelriVex.Dialogs;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.SelriVexControls
{
    /// <summary>The credit operations view in a toolbar host on the credit stand-in: its condition Save and its row menu.</summary>
    public partial class ControlsTests
    {
        static SqlStandIn Server() => new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/03_credit.sql");

        /// <summary>
        /// The view docked in a 1500 x 900 host, showing all operations: Novák bought 5 and had it cancelled, Dvořák bought 3.
        /// </summary>
        static DataGridView Hosted(SqlStandIn server, Form form, CreditViewControl control)
        {
            // The rows use Id_Osoba 2 and 3, which the asserts expect to be the two persons
            // inserted here; tests pick rows by credit change: 5, 3 and -5.
            Execute(server, @"insert into Osoby (ID_Uzel, Jmeno, Prijmeni) values (1, 'Jan', 'Novák')
                insert into Osoby (ID_Uzel, Jmeno, Prijmeni) values (1, 'Eva', 'Dvořák')
                insert into crOsobaKredit (Id_Osoba, Id_Operator, Id_KreditTypOperace, ZmenaKreditu, Priznaky) values (2, 1, 2, 5, 4)
                insert into crOsobaKredit (Id_Osoba, Id_Operator, Id_KreditTypOperace, ZmenaKreditu) values (3, 1, 2, 3)
                insert into crOsobaKredit (Id_OsobaKredit, Id_Osoba, Id_Operator, Id_KreditTypOperace, ZmenaKreditu) values (1, 2, 1, 4, -5)");
            form.Size = new System.Drawing.Size(1500, 900);
            Host(form, control, server);
            // AllEvents drops the time filter, so all seeded rows load whatever their time.
            control.TimePeriodFilterSetting = IDDatabase.TimePeriodFilterSettings.AllEvents;
            return Refreshed(control, control.RefreshData);
        }

        /// <summary>Does what reloads the grid and waits for the page.</summary>
        static DataGridView Refreshed(CreditViewControl control, Action reload)
        {
            DataGridView grid = Find<DataGridView>(control, "dataGridViewCreditOperations");
            reload();
            // A reload first detaches the grid, so a non-null DataSource afterwards can only be
            // the new list and not the old one.
            Assert.Null(grid.DataSource);
            // Pump gives up after 30 seconds without throwing, so a load that never finishes shows
            // up as a failed assert later.
            Pump(() => grid.DataSource != null);
            return grid;
        }

        /// <summary>
        /// Searches all nested controls; Single throws when the name is missing or appears twice.
        /// </summary>
        static T Find<T>(Control control, string name) where T : Control => (T)control.Controls.Find(name, true).Single();

        /// <summary>
        /// The cast works only while the view binds a List&lt;CRKreditOperation&gt;.
        /// </summary>
        static List<CRKreditOperation> Shown(DataGridView grid) => (List<CRKreditOperation>)grid.DataSource;

        static void Select(DataGridView grid, Func<CRKreditOperation, bool> operation)
        {
            grid.ClearSelection();
            // First throws if no row matches; after ClearSelection, only the matched row is
            // selected.
            grid.Rows.Cast<DataGridViewRow>().First(r => operation((CRKreditOperation)r.DataBoundItem)).Selected = true;
        }

        /// <summary>Opens the grid's menu on the selected row and gives the item as Opening left it.</summary>
        static ToolStripItem MenuItem(DataGridView grid, string item)
        {
            // Show raises the menu's Opening event, which sets up the items for the selected row;
            // closing at once keeps the menu from staying open during the test.
            grid.ContextMenuStrip.Show(grid, System.Drawing.Point.Empty);
            grid.ContextMenuStrip.Close();
            return grid.ContextMenuStrip.Items[item];
        }

        [Fact]
        public void CreditView_SavedCondition_IsListedAndShowsOnlyItsOperations()
        {
            using (var server = Server())
            using (var form = new Form())
            {
                var control = new CreditViewControl(form);
                // All three seeded operations show before any condition is added.
                Assert.Equal(3, Shown(Hosted(server, form, control)).Count);
                control.Buttons.Single(b => b.Name == "buttonAddNewCondition").PerformClick();
                var user = Find<TextBox>(control, "textBoxUser");
                // The user is taken from the box's autocomplete entries, so the text matches
                // exactly what the control offers.
                user.Text = user.AutoCompleteCustomSource.Cast<string>().Single(name => name.Contains("Dvořák"));
                // The name dialog opens modally during Save, so its answer must be registered
                // before the click.
                Modal.Answer<EditTextDlg>(dialog =>
                {
                    Modal.Find<TextBox>(dialog, "textBoxValue").Text = "Eva";
                    Modal.Find<Button>(dialog, "buttonOK").PerformClick();
                });
                DataGridView grid;
                using (new MessageBoxes())
                    grid = Refreshed(control, Find<Button>(control, "buttonSave").PerformClick);

                // Single checks that exactly one condition is listed after saving.
                var listed = (CreditViewConditionControl)Find<Panel>(control, "panelConditionsContainer").Controls.Cast<Control>().Single();
                Assert.Equal("Eva", listed.Condition.Name);
                // With the condition applied, only the 3-unit operation remains.
                Assert.Equal(3, Shown(grid).Single().ZmenaKreditu);
            }
        }

        [Fact]
        public void CreditView_FollowUser_OnARow_ShowsOnlyThatUsersOperations()
        {
            using (var server = Server())
            using (var form = new Form())
            {
                var control = new CreditViewControl(form);
                DataGridView grid = Hosted(server, form, control);
                // The 5-unit row belongs to the person who also has the -5 cancel.
                Select(grid, o => o.ZmenaKreditu == 5);
                ToolStripItem follow = null;

                // The item is kept in follow so its text can be checked after the reload.
                Refreshed(control, () => (follow = MenuItem(grid, "userToolStripMenuItem")).PerformClick());

                Assert.Contains("Novák", follow.Text);
                // Both of that person's rows show, sorted -5 then 5, and the other person's 3 is
                // gone.
                Assert.Equal(new[] { -5, 5 }, Shown(grid).Select(o => o.ZmenaKreditu).OrderBy(c => c));
                // Following a user adds exactly one condition to the list.
                Assert.Single(Find<Panel>(control, "panelConditionsContainer").Controls);
            }
        }

        [Fact]
        public void CreditView_FindRelatedOperation_OfACancel_SelectsTheCancelledOperation()
        {
            using (var server = Server())
            using (var form = new Form())
            {
                DataGridView grid = Hosted(server, form, new CreditViewControl(form));
                // The -5 row is the cancel; finding its related operation only moves the selection
                // within the loaded list, so no Refreshed wait is needed.
                Select(grid, o => o.ZmenaKreditu == -5);

                MenuItem(grid, "toolStripMenuItemFindRelatedOperation").PerformClick();

                // The selection is now the single 5-unit row that was cancelled.
                Assert.Equal(5, ((CRKreditOperation)grid.SelectedRows.Cast<DataGridViewRow>().Single().DataBoundItem).ZmenaKreditu);
            }
        }

        [Fact]
        public void CreditView_ChangeNote_OnARow_StoresAndShowsTheNote()
        {
            using (var server = Server())
            using (var form = new Form())
            {
                var control = new CreditViewControl(form);
                DataGridView grid = Hosted(server, form, control);
                Select(grid, o => o.ZmenaKreditu == 3);
                // The note dialog's answer is registered before the menu click that opens it.
                Modal.Answer<crKreditChangeNoteDlg>(dialog =>
                {
                    Modal.Find<TextBox>(dialog, "textBoxNote").Text = "paid in cash";
                    Modal.Find<Button>(dialog, "buttonOK").PerformClick();
                });

                Refreshed(control, () => MenuItem(grid, "toolStripMenuItemChangeNote").PerformClick());

                // The note is read from the reloaded list, so it was stored and not only shown.
                Assert.Equal("paid in cash", Shown(grid).Single(o => o.ZmenaKreditu == 3).Poznamka);
            }
        }
    }
}

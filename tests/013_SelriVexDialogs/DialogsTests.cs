/*
 * Opens dialogs through their static Edit methods and drives them with Modal answers registered
 * before each dialog opens. One test renames and deletes card-designer templates stored through
 * GTDatabase. The other gives a trainer two identical records of one EHS training and checks which
 * record both training dialogs use.
 */
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using SelriVex.Dialogs;
using SelriVex.GT.Database;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.SelriVexDialogs
{
    /// <summary>013's added dialogs as their first-commit callers open them, against the SQL Server stand-in.</summary>
    public class DialogsTests
    {
        [Fact]
        public void CardTemplates_RenamedByName_AndDeletedOnYes_AreSavedOnOk()
        {
            using (SqlStandIn server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "045_SelriVexGTDatabase/sql/gt.sql"))
            {
                GTDatabase gt = new GTDatabase(server.ConnectionString, null);
                // Guard 1 is set as the logged-in guard directly on the field before any file is
                // saved.
                gt.loggedInGtGuard = gt.GetGuard(1);
                foreach (string name in new[] { "Guest", "Staff" })
                    gt.Save(new IDFile { Id_FileType = IDFile.FileTypes.CardDesignerTemplate, Name = name, Extension = "ctxf", Data = new byte[0] });

                // Rows are taken by position: the test relies on the grid listing the templates in
                // save order, Guest then Staff.
                Modal.Answer<EditCardDesignTemplatesDlg>(dlg =>
                {
                    DataGridView grid = Modal.Find<DataGridView>(dlg, "dataGridViewCardTemplates");
                    grid.ClearSelection();
                    grid.Rows[0].Selected = true;
                    // The text dialog's answer is registered before the edit button that opens it
                    // is pressed.
                    Modal.Answer<EditTextDlg>(edit =>
                    {
                        Modal.Find<TextBox>(edit, "textBoxValue").Text = "Visitor";
                        Modal.Find<Button>(edit, "buttonOK").PerformClick();
                    });
                    Modal.Find<Button>(dlg, "buttonEditCardTemplate").PerformClick();
                    grid.ClearSelection();
                    grid.Rows[1].Selected = true;
                    // Delete asks first, and this answer presses Yes.
                    Modal.Answer<ExtendedMessageBox>(box => Modal.Find<Button>(box, "buttonYes").PerformClick());
                    Modal.Find<Button>(dlg, "buttonDeleteCardTemplate").PerformClick();
                    Modal.Find<Button>(dlg, "buttonOK").PerformClick();
                });
                // The files are read back from the database afterwards, so Guest must have been
                // renamed and Staff removed.
                EditCardDesignTemplatesDlg.Edit(new IDDatabase(server.ConnectionString, false), gt, out _, 0);

                Assert.Equal(new[] { "Visitor" }, gt.GetFiles(IDFile.FileTypes.CardDesignerTemplate).Select(f => f.Name));
            }
        }

        [Fact]
        public void TrainerWithTwoRecordsOfOneTraining_GrantsItInBothDialogs()
        {
            using (SqlStandIn server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/02_ehs_web.sql"))
            {
                IDDatabase database = new IDDatabase(server.ConnectionString, false);
                database.Open();
                IDPerson trainer = database.LoggedInUser = database.Login("Administrator", "admin");
                IDPerson trainee = new IDPerson(database.LoadRootIDStromItem()) { Family = "Trainee" };
                database.SaveIDPerson(trainee);
                // The last insert copies the ehsSkolitel rows. The test relies on the row just
                // added being copied, so the trainer ends with two identical Welding records.
                using (SqlConnection connection = new SqlConnection(server.ConnectionString))
                using (SqlCommand command = new SqlCommand("insert into ehsSkoleni (Nazev) values ('Welding') " +
                    "insert into ehsSkolitel (Id_Skoleni, Id_Osoba, DatumPlatnosti) values (scope_identity(), @trainer, '2099-01-01') " +
                    "insert into ehsSkolitel (Id_Skoleni, Id_Osoba, DatumPlatnosti) select Id_Skoleni, Id_Osoba, DatumPlatnosti from ehsSkolitel", connection))
                {
                    connection.Open();
                    command.Parameters.AddWithValue("@trainer", trainer.Id);
                    command.ExecuteNonQuery();
                }
                // The lower id of the two records is the one both dialogs are expected to use.
                int firstRecord = database.EHSTrainerGetIdList_idOsoba(trainer.Id, false, true).Min();

                Modal.Answer<ApplyEHSTrainingDlg>(dlg => Modal.Find<Button>(dlg, "buttonOK").PerformClick());
                Assert.Equal(firstRecord, ApplyEHSTrainingDlg.Edit(trainer, trainee, database).Id_EHSTrainer);

                Modal.Answer<ApplyEHSTrainingProlongDlg>(dlg =>
                {
                    Modal.Find<CheckBox>(dlg, "checkBoxValid").Checked = true;
                    Modal.Find<Button>(dlg, "buttonOK").PerformClick();
                });
                // Single also checks that the duplicate record does not produce a second grant.
                Assert.Equal(firstRecord, ApplyEHSTrainingProlongDlg.Edit(trainer, trainee, database).Single().Id_EHSTrainer);
            }
        }
    }
}

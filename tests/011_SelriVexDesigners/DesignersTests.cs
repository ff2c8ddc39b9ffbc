/*
 * Drives the card designer's main window the way its own controls would, reaching private fields
 * and click handlers through reflection, against a SqlStandIn server loaded with two schema
 * scripts. The test seeds two people with one card each and points the window at that server. It
 * then logs in with the command-line credentials, runs a parameterised query and steps the
 * parameter to the next value, checking the designer's data source after each run.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using SelriVex.CardDesigner;
using SelriVex.Designers;
using Xunit;

namespace Enterprise.Tests.Designers
{
    public class DesignersTests
    {
        /// <summary>
        /// Looks up a non-public instance field by name. A wrong name makes GetField return null,
        /// and the call then fails with a NullReferenceException rather than a clear message.
        /// </summary>
        private static T Field<T>(MainWindow window, string name) =>
            (T)typeof(MainWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);

        /// <summary>
        /// Calls a private handler with the window as sender and EventArgs.Empty, as a real button
        /// click would.
        /// </summary>
        private static void Click(MainWindow window, string handler) =>
            typeof(MainWindow).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(window, new object[] { window, EventArgs.Empty });

        [Fact]
        public void AdministratorLogsInFromTheCommandLineAndStepsThroughTheQueryPreview()
        {
            using (SqlStandIn server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "045_SelriVexGTDatabase/sql/gt.sql"))
            using (MainWindow window = new MainWindow(new[] { "Administrator", "admin" }))
            {
                using (SqlConnection connection = new SqlConnection(server.ConnectionString))
                {
                    connection.Open();
                    // The query below looks cards up by IDKarta 1 and then 2, so the test relies
                    // on these two card rows taking those ids in insert order.
                    new SqlCommand("insert into Osoby (ID_Uzel, Prijmeni) values (1, 'Dvořák'); insert into Karty (ID_Osoba, Kod) values (scope_identity(), 'A1'); " +
                        "insert into Osoby (ID_Uzel, Prijmeni) values (1, 'Svoboda'); insert into Karty (ID_Osoba, Kod) values (scope_identity(), 'A2')", connection).ExecuteNonQuery();
                }
                // The server as the server dialog or the saved settings give it.
                typeof(MainWindow).GetField("_connectionString", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(window, server.ConnectionString);

                window.Login();
                Assert.StartsWith("APS Administrator Card Designer - Administrator", window.Text);

                Field<TextBox>(window, "textBoxQuery").Text = "select O.Prijmeni from Karty K join Osoby O on K.ID_Osoba = O.IDOsoba where K.IDKarta = @IDKarta";
                Field<TextBox>(window, "textBoxParamName").Text = "@IDKarta";
                Field<TextBox>(window, "textBoxParamValue").Text = "1";
                Click(window, "buttonExecuteQuery_Click");
                DesignerControl designer = Field<DesignerControl>(window, "designerControl");
                Assert.Equal(new object[] { "Dvořák" }, designer.DataSource.Data);

                // Next advances the parameter value from 1 to 2 and runs the query again, so the
                // data source now holds the second person.
                Click(window, "buttonNext_Click");
                Assert.Equal("2", Field<TextBox>(window, "textBoxParamValue").Text);
                Assert.Equal(new object[] { "Svoboda" }, designer.DataSource.Data);
            }
        }
    }
}

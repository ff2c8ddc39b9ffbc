/*
 * Checks that the card designer writes to and reads from a database built by SqlStandIn from the
 * core and card scripts, with each test starting on a new server. LogIn opens an IDDatabase as the
 * administrator and gives the control both the connection string and the open database; every test
 * does this before it uses the control. Canvas reads the control's private canvas by reflection,
 * so tests can add objects without the toolbar. The tests then save a template to the database,
 * add a bound text through the toolbar handler, and build the card data source from rows inserted
 * directly.
 */
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using SelriVex.CardDesigner;
using VallaFen.Core;
using VallaFen.Database;
using Xunit;

namespace Enterprise.Tests.CardDesigner
{
    /// <summary>The designer's database jobs, logged in as the window logs in, against the SQL Server stand-in.</summary>
    public class CardDesignerDatabaseTests
    {
        private static SqlStandIn Server() => new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "045_SelriVexGTDatabase/sql/gt.sql");

        /// <summary>
        /// If the private designerCanvas field is renamed, GetField returns null and every test
        /// fails with a null reference.
        /// </summary>
        private static DesignerCanvas Canvas(DesignerControl control) =>
            (DesignerCanvas)typeof(DesignerControl).GetField("designerCanvas", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(control);

        private static IDDatabase LogIn(SqlStandIn server, DesignerControl control)
        {
            IDDatabase database = new IDDatabase(server.ConnectionString, false);
            database.Open();
            database.LoggedInUser = database.Login("Administrator", "admin");
            control.ConnectionString = server.ConnectionString;
            control.Database = database;
            // The open database is returned so a test can query what the control wrote.
            return database;
        }

        [Fact]
        public void CardSavedToItsTemplateLoadsBackFromTheDatabase()
        {
            using (SqlStandIn server = Server())
            using (DesignerControl control = new DesignerControl())
            using (DesignerControl reopened = new DesignerControl())
            {
                IDDatabase database = LogIn(server, control);
                // The second control logs in the same way, so both controls are set up alike
                // before it reads the XML.
                LogIn(server, reopened);
                // Data starts empty, so the bytes read back later can only have come from
                // SaveToDB.
                control.File = new IDFile { Id_FileType = IDFile.FileTypes.CardDesignerTemplate, Name = "Visitor", Extension = "ctxf", Data = new byte[0] };
                Canvas(control).AddObject(new ColorRectangle(new Rectangle(10, 10, 50, 50), Color.Blue, Color.Red));
                Canvas(control).AddObject(new TextArea(new Rectangle(10, 100, 100, 20), "Návštěva"));

                control.SaveToDB();

                // Single fails if the save stored no template or more than one, so this also
                // checks that one save writes one row.
                IDFile saved = database.GetFiles(IDFile.FileTypes.CardDesignerTemplate, true).Single();
                XmlDocument doc = new XmlDocument();
                // The stored bytes are decoded as UTF-8, and the accented text must survive that
                // for the XML comparison to pass.
                doc.LoadXml(Encoding.UTF8.GetString(saved.Data));
                reopened.ReadXmlDocument(doc);
                // Comparing the serialized XML of both controls covers every object and attribute
                // at once, not only the two shapes added here.
                Assert.Equal(control.WriteXmlDocument().OuterXml, reopened.WriteXmlDocument().OuterXml);
                // After a successful database save the control reports no unsaved changes.
                Assert.False(control.Changed);
            }
        }

        [Fact]
        public void BoundTextAddedToAnOpenTemplateKeepsItsObjects()
        {
            using (SqlStandIn server = Server())
            using (DesignerControl control = new DesignerControl())
            {
                LogIn(server, control);
                // An open template, as choosing it in the list leaves it.
                typeof(DesignerControl).GetField("_fileName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, "Visitor");
                Canvas(control).AddObject(new TextArea(new Rectangle(10, 100, 100, 20), "Návštěva"));

                // The toolbar's database text button, on a template that has no data source yet.
                typeof(DesignerControl).GetMethod("toolStripButtonDBText_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { null, System.EventArgs.Empty });

                // The handler both creates the bound text and selects it, so the selected object
                // is the new one.
                Assert.Equal("BindingTextArea", Canvas(control).SelectedObject.GetType().Name);
                // The earlier text is still in the written XML, which shows that creating the data
                // source did not clear the canvas.
                Assert.Contains("Návštěva", control.WriteXmlDocument().OuterXml);
                // The file name set before the click survives the new data source.
                Assert.Equal("Visitor", control.FileName);
            }
        }

        [Fact]
        public void FirstBoundObjectBringsTheCardQueryShownForCardOne()
        {
            using (SqlStandIn server = Server())
            using (DesignerControl control = new DesignerControl())
            {
                LogIn(server, control);
                using (SqlConnection connection = new SqlConnection(server.ConnectionString))
                {
                    connection.Open();
                    // scope_identity() gives the new person's key within the same batch, so the
                    // card row links to that person without the test knowing the key.
                    new SqlCommand("insert into Osoby (ID_Uzel, Titul, Jmeno, Prijmeni) values (1, 'Ing.', 'Jana', 'Nováková'); " +
                        "insert into Karty (ID_Osoba, Kod, Cislo) values (scope_identity(), 'A1', '1234')", connection).ExecuteNonQuery();
                }

                // The first data-bound object brings the built-in card query, shown for card 1.
                control.CreateDataSource();
                // Columns are found by header name rather than position, and Data holds one value
                // per column in the same order as Columns.
                int surname = control.DataSource.Columns.FindIndex(c => c.Name == "Příjmení");
                int name = control.DataSource.Columns.FindIndex(c => c.Name == "Titul Jméno Příjmení");
                // The combined column joins title, first name and surname with single spaces; here
                // 'Ing.', the first name and the surname become one string.
                Assert.Equal(("Nováková", "Ing. Jana Nováková"), (control.DataSource.Data[surname], control.DataSource.Data[name]));
            }
        }
    }
}

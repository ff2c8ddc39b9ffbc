/*
 * Drives GSLayerControl end to end against a database built from the core, monitor and GS scripts.
 * A door symbol dropped on the map panel must be saved to the layer with its drop position and
 * show as licensed. Symbols on other controllers must show no licence, and deleting the symbol
 * must remove it from the database. AddModules seeds the module rows that decide the licences
 * asserted later, so it runs before the control is built.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SelriVex.GS.Controls;
using SelriVex.GS.Database;
using VallaFen.Core;
using Xunit;

namespace Enterprise.Tests.SelriVexGSControls
{
    public class GSLayerControlTests
    {
        /// <summary>
        /// Controllers 1 and 2 (APS400); the GS licence bit (byte 8, 0x40, cleared = granted) of
        /// module 0 is granted on 1 and withheld on 2.
        /// </summary>
        static void AddModules(string connectionString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                // Each triple is module, controller and the value of configuration byte 8; only
                // the third row, module 0 of controller 2, carries 0x40.
                foreach (var module in new[] { new[] { 0, 1, 0 }, new[] { 3, 1, 0 }, new[] { 0, 2, 0x40 }, new[] { 1, 2, 0 } })
                {
                    // The other configuration bytes stay zero.
                    byte[] configuration = new byte[10];
                    configuration[8] = (byte)module[2];
                    SqlCommand command = new SqlCommand("insert into SitoveModuly (HWSitovyModul, HW_RidiciModul, Nazev, Konfigurace) values (@Module, @Controller, 'M', @Configuration)", connection);
                    command.Parameters.AddWithValue("@Module", module[0]);
                    command.Parameters.AddWithValue("@Controller", module[1]);
                    command.Parameters.AddWithValue("@Configuration", configuration);
                    command.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void DroppedSymbolIsSavedAndShowsItsLicence()
        {
            using (SqlStandIn server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "003_VallaFenDatabase/sql/04_monitor.sql", "046_SelriVexGSDatabase/sql/gs.sql"))
            {
                AddModules(server.ConnectionString);
                GSDatabase database = new GSDatabase(server.ConnectionString, false);
                database.Open();
                GSLayer layer = new GSLayer { Id = 4, Name = "Ground floor" };
                GSLayerControl control = new GSLayerControl(new GSLayerStrip(layer, database, new GTGuard { Id = 1 }));
                using (Form host = new Form())
                {
                    host.Controls.Add(control);
                    host.Show();
                    Control panel = control.Controls.Find("panelBackground", false)[0];

                    // A door dragged from the symbol list onto the map.
                    GSDoorControl door = new GSDoorControl(1, 3, "Main door");
                    // DragEventArgs carries screen coordinates, so the panel point (40, 30) is
                    // converted to screen; the stored Left and Top of 40 and 30 show the handler
                    // maps it back to panel coordinates.
                    Point target = panel.PointToScreen(new Point(40, 30));
                    // The payload is keyed by the full type name of List<IGSControl>, so the
                    // handler can fetch the dragged symbols by that format.
                    DragEventArgs drop = new DragEventArgs(new DataObject(typeof(List<IGSControl>).FullName, new List<IGSControl> { door }),
                        0, target.X, target.Y, DragDropEffects.Copy, DragDropEffects.Copy);
                    // The drop handler is private, so it is called by reflection with the panel as
                    // sender instead of through a real drag.
                    typeof(GSLayerControl).GetMethod("panelBackground_DragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { panel, drop });

                    Assert.Contains(door, layer.Symbols);
                    Assert.True(((IGSControl)door).Licensed);
                    IGSControl stored = database.GetSymbol(door.Id);
                    Assert.IsType<GSDoorControl>(stored);
                    // The door keeps its name, takes layer 4 from the strip, system id 1 and
                    // address 3 from its constructor, and its position from the drop.
                    Assert.Equal(new object[] { "Main door", 4, (byte)1, (byte)3, 40, 30 },
                        new object[] { stored.DisplayName, stored.Id_Layer, stored.SystemId, stored.HwAddress, stored.Left, stored.Top });

                    // The GS licence of the other controller is withheld, and an unknown module has none.
                    GSDoorControl store = new GSDoorControl(2, 1, "Store");
                    GSDoorControl unknown = new GSDoorControl(3, 1, "Unknown");
                    // These two are added through the control's Symbols list without a drop; store
                    // is on controller 2, whose module 0 row has 0x40 set, and unknown is on
                    // controller 3, which has no module rows at all.
                    control.Symbols.Add(store);
                    control.Symbols.Add(unknown);
                    Assert.False(((IGSControl)store).Licensed);
                    Assert.False(((IGSControl)unknown).Licensed);

                    database.Delete(door);
                    Assert.Null(database.GetSymbol(door.Id));
                }
            }
        }
    }
}

/*
 * Walks ParkingControl through an operator's manual work against a database built from the core
 * and PM scripts. It checks the free-place labels after setup and an inventory count that
 * overwrites the stored occupancy. It also checks a manual entry that raises the occupancy by one
 * and logs an event for the user. The control is assembled by hand before it is shown: group row
 * first, then totals and operator.
 */
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using SelriVex.PM.Controls;
using SelriVex.PM.Database;
using VallaFen.Core;
using Xunit;

namespace Enterprise.Tests.SelriVexPMControls
{
    public class ParkingControlTests
    {
        /// <summary>
        /// Returns the raw first value from a new connection, so callers compare it boxed.
        /// </summary>
        static object Scalar(string connectionString, string sql)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                return new SqlCommand(sql, connection).ExecuteScalar();
            }
        }

        [Fact]
        public void OperatorCountsAndLetsThroughByHand()
        {
            using (SqlStandIn server = new SqlStandIn("003_VallaFenDatabase/sql/01_core.sql", "047_SelriVexPMDatabase/sql/pm.sql"))
            {
                // Parking 1 with group 2 (folder 5 holds one user), 3 cars inside of 10.
                Scalar(server.ConnectionString, "insert into pmParkovisteSkupina (Id_Parkoviste, Id_Skupina, Obsazenost, Kapacita) values (1, 2, 3, 10); " +
                    "insert into Osoby (ID_Uzel, Jmeno, Prijmeni) values (5, 'Jan', 'Novak')");
                // Parking 1, group 2 and folder 5 match the seeded rows; checkpoint 7 exists only
                // in memory and is looked for in the event row.
                PMDatabase database = new PMDatabase(server.ConnectionString);
                PMParking parking = new PMParking(1, "North", string.Empty, 10, 0);
                PMCheckpoint gate = new PMCheckpoint { Id = 7, Name = "Gate in", CheckpointType = PMCheckpoint.CheckpointTypes.Entry };
                parking.Checkpoints.Add(gate);
                PMGroup group = new PMGroup(2, "Staff", string.Empty, System.Drawing.Color.White, System.Drawing.Color.Black, 0);
                // Folder 5 holds the seeded user, which is how that user belongs to group 2.
                group.Folders.Add(new PMGroupFolder(2, 5, 0));

                // As a host builds it: the parking row with its group rows, then the operator.
                ParkingControl control = new ParkingControl(parking, database) { ParkingName = parking.Name };
                ParkingGroupControl groupControl = new ParkingGroupControl(parking, group, database) { Capacity = 10, Occupancy = 3 };
                control.GroupControls.Add(groupControl);
                control.Capacity = 10;
                control.Occupancy = 3;
                control.Operator = new GTGuard { Id = 1 };
                using (Form host = new Form())
                {
                    host.Controls.Add(control);
                    host.Show();
                    // With 3 of 10 taken, both labels show 10 - 3 = 7 free places.
                    Assert.Equal("Free places: 7 from 10", control.Controls.Find("labelParkingControlParkingOccupancy", true)[0].Text);
                    Assert.Equal("7/10", groupControl.Controls.Find("labelOccupancy", true)[0].Text);

                    // Inventory: the operator counts 4 cars.
                    Modal.Answer<ParkingInventoryDlg>(dialog =>
                    {
                        // The dialog's only NumericUpDown takes the counted number of cars.
                        dialog.Controls.OfType<NumericUpDown>().Single().Value = 4;
                        Modal.Find<Button>(dialog, "buttonOK").PerformClick();
                    });
                    ((Button)control.Controls.Find("buttonInventory", true)[0]).PerformClick();
                    // The count replaces the stored occupancy, so 3 becomes 4.
                    Assert.Equal(4, Scalar(server.ConnectionString, "select Obsazenost from pmParkovisteSkupina where Id_Skupina = 2"));

                    // The group's user comes in through the gate by hand.
                    Modal.Answer<UserManuallyDlg>(dialog => Modal.Find<Button>(dialog, "buttonOK").PerformClick());
                    ((Button)groupControl.Controls.Find("buttonEntry", true)[0]).PerformClick();
                    // The entry adds one car, 4 to 5, and records an event of type 5 at checkpoint
                    // 7 for the seeded user.
                    Assert.Equal(5, Scalar(server.ConnectionString, "select Obsazenost from pmParkovisteSkupina where Id_Skupina = 2"));
                    Assert.Equal(Scalar(server.ConnectionString, "select IDOsoba from Osoby where Prijmeni = 'Novak'"),
                        Scalar(server.ConnectionString, "select Id_Osoba from pmUdalost where Id_Typ = 5 and Id_KontrolniBod = 7"));
                }
            }
        }
    }
}

using System;
using System.Data;
using System.Data.SqlClient;
using VallaFen.Core;
using VallaFen.Database;

namespace SelriVex.GS.Database
{
    /// <summary>
    /// Graphic supervision (GS) data of the product's SQL database: the map symbols of the layers,
    /// through the gs* stored procedures, and the GS licence of the modules. Everything else
    /// (archive, controllers, modules) is IDDatabase's.
    /// </summary>
    public class GSDatabase : IDDatabase
    {
        public GSDatabase(string connectionString, bool enableLogin)
            : base(connectionString, enableLogin)
        {
        }

        /// <summary>
        /// Stores the symbol; a new one (Id 0) gets its id.
        /// </summary>
        public void Save(IGSControl control)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                SqlCommand command = new SqlCommand("gsSaveSymbol", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@IdSymbol", control.Id);
                command.Parameters.AddWithValue("@Id_Vrstva", control.Id_Layer);
                command.Parameters.AddWithValue("@SystemId", (int)control.SystemId);
                command.Parameters.AddWithValue("@ModulId", (int)control.HwAddress);
                command.Parameters.AddWithValue("@KodUdalosti", control.EventCode);
                command.Parameters.AddWithValue("@Nazev", control.DisplayName ?? String.Empty);
                command.Parameters.AddWithValue("@Poznamka", control.Note ?? String.Empty);
                command.Parameters.AddWithValue("@Knihovna", control.LibraryName);
                command.Parameters.AddWithValue("@Trida", control.ClassName);
                command.Parameters.AddWithValue("@Horni", control.Top);
                command.Parameters.AddWithValue("@Levy", control.Left);
                command.Parameters.AddWithValue("@Id_VrstvaOtevrit", control.Id_LayerOpen);
                command.Parameters.AddWithValue("@Priznaky", control.Flags);
                command.Parameters.AddWithValue("@Nastaveni", control.Setting ?? String.Empty);
                connection.Open();
                control.Id = Convert.ToInt32(command.ExecuteScalar());
            }
            control.Changed = false;
        }

        public void Delete(IGSControl control)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                SqlCommand command = new SqlCommand("gsDeleteSymbol", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@IdSymbol", control.Id);
                connection.Open();
                command.ExecuteNonQuery();
            }
            control.Deleted = true;
        }

        /// <summary>
        /// The stored symbol of that id as a new control of its class, or null when there is none.
        /// </summary>
        public IGSControl GetSymbol(int id)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                SqlCommand command = new SqlCommand("gsGetSymbol", connection);
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.AddWithValue("@IdSymbol", id);
                connection.Open();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        return null;
                    // The symbol classes live beside IGSControl; the stored class name picks one.
                    Type type = typeof(IGSControl).Assembly.GetType(typeof(IGSControl).Namespace + "." + reader.GetString(8), true);
                    IGSControl control = (IGSControl)Activator.CreateInstance(type);
                    control.SystemId = (byte)reader.GetInt32(2);
                    control.HwAddress = (byte)reader.GetInt32(3);
                    control.DisplayName = reader.GetString(5);
                    control.Id = reader.GetInt32(0);
                    control.Id_Layer = reader.GetInt32(1);
                    control.EventCode = reader.GetInt32(4);
                    control.Note = reader.GetString(6);
                    control.Top = reader.GetInt32(9);
                    control.Left = reader.GetInt32(10);
                    control.Id_LayerOpen = reader.GetInt32(11);
                    control.Flags = reader.GetInt32(12);
                    control.Setting = reader.GetString(13);
                    control.Changed = false;
                    return control;
                }
            }
        }

        /// <summary>
        /// Whether the module's system holds the GS (graphic supervision) licence: on APS400 the
        /// licences sit in the module at address 0, on APSminiPlus in each module. An unknown module
        /// is not licensed.
        /// </summary>
        public bool GetLicensed(int systemId, int hwAddress)
        {
            IDModuleDefinition module = LoadIDModuleDefinition(hwAddress, systemId);
            if (module != null && module.SystemType == SystemTypes.APS400 && hwAddress != 0)
                module = LoadIDModuleDefinition(0, systemId);
            if (module == null || module.Configuration == null || module.Configuration.Length < 10)
                return false;
            return (module.Licenses & SoftwareLicenseTypes.GS) == SoftwareLicenseTypes.GS;
        }
    }
}

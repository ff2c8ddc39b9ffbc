/*
 * Loads, saves and deletes time accounts and the links between time accounts and statuses by
 * calling SQL Server stored procedures. Every method first checks _version against
 * _taMinDatabaseVersion (77); below it, nothing runs, so loads return null or an empty list and
 * saves and deletes do nothing without reporting it. Each call opens its own connection from
 * _connectionString and disposes it when its using block ends, so calls share no connection or
 * transaction. IDTimeAccountSave writes the procedure's return value into the account's Id, the
 * value the link methods then take as idTimeAccount.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using SolvaTia.Core;

namespace VallaFen.Database
{
    public partial class IDDatabase
    {
        /// <summary>
        /// Returns the account with the given id, or null when no row comes back. It reads the
        /// first row by column position into the IDTimeAccount constructor, so the procedure's
        /// column order must match the constructor's argument order.
        /// </summary>
        public IDTimeAccount IDTimeAccountLoad(int id)
        {
            IDTimeAccount timeAccount = null;
            try
            {
                // Below version 77 the method returns null without opening a connection, the same
                // result as an id that has no row.
                if (_version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        myConnection.Open();
                        using (SqlCommand sqlCommand = myConnection.CreateCommand())
                        {
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            sqlCommand.CommandText = "GetDochazka_Konto";
                            sqlCommand.Parameters.AddWithValue("@IdDochazka_Konto", id);

                            SqlDataReader dataReader = sqlCommand.ExecuteReader();

                            // Only the first row is read; any further rows the procedure returns
                            // are ignored.
                            if (dataReader.Read())
                            {
                                // Columns are read as int, four strings, int. A NULL in any of
                                // them makes the typed getter throw SqlNullValueException, which
                                // reaches the caller through the catch.
                                timeAccount = new IDTimeAccount(dataReader.GetInt32(0),
                                                                dataReader.GetString(1),
                                                                dataReader.GetString(2),
                                                                dataReader.GetString(3),
                                                                dataReader.GetString(4),
                                                                dataReader.GetInt32(5));
                            }
                            dataReader.Close();
                        }
                        myConnection.Close();
                    }
                }

                return timeAccount;
            }
            catch
            {
                // A bare throw keeps the original stack trace, and the catch adds no handling, so
                // SqlClient errors reach the caller unchanged.
                throw;
            }
        }

        /// <summary>
        /// Builds one IDTimeAccount per row with the same positional mapping as IDTimeAccountLoad,
        /// in the order the procedure returns them. The result is never null: it is empty both for
        /// no rows and for a database older than version 77.
        /// </summary>
        public List<IDTimeAccount> IDTimeAccountListLoad()
        {
            List<IDTimeAccount> listLoad = new List<IDTimeAccount>();
            try
            {
                if (_version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        myConnection.Open();
                        using (SqlCommand sqlCommand = myConnection.CreateCommand())
                        {
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            sqlCommand.CommandText = "GetDochazka_KontoList";

                            SqlDataReader dataReader = sqlCommand.ExecuteReader();
                            while (dataReader.Read())
                            {
                                listLoad.Add(new IDTimeAccount(dataReader.GetInt32(0),
                                                               dataReader.GetString(1),
                                                               dataReader.GetString(2),
                                                               dataReader.GetString(3),
                                                               dataReader.GetString(4),
                                                               dataReader.GetInt32(5)));
                            }
                            dataReader.Close();
                        }
                        myConnection.Close();
                    }
                }

                return listLoad;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends every field of the account to the save procedure. It then replaces value.Id with
        /// the procedure's return value, so the caller's object carries the id the database
        /// reports.
        /// </summary>
        public void IDTimeAccountSave(IDTimeAccount value)
        {
            try
            {
                // On a database older than version 77 nothing is written and value.Id stays as it
                // was, so the caller gets no sign that the save was skipped.
                if (_version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        myConnection.Open();
                        using (SqlCommand sqlCommand = myConnection.CreateCommand())
                        {
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            sqlCommand.CommandText = "SaveDochazka_Konto";
                            sqlCommand.Parameters.AddWithValue("@IdDochazka_Konto", value.Id);
                            sqlCommand.Parameters.AddWithValue("@Name", value.Name);
                            sqlCommand.Parameters.AddWithValue("@Description", value.Description);
                            sqlCommand.Parameters.AddWithValue("@ForeColor", value.ForegroundColor);
                            sqlCommand.Parameters.AddWithValue("@BackColor", value.BackgroundColor);
                            sqlCommand.Parameters.AddWithValue("@Flags", value.Flags);
                            // A ReturnValue-direction parameter receives the procedure's integer
                            // return code, whatever its name. Its Value is filled only after
                            // ExecuteNonQuery completes, which is why the read comes after the
                            // execute.
                            sqlCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;

                            sqlCommand.ExecuteNonQuery();
                            // The cast to int holds because a SQL Server stored procedure's return
                            // code is always an int.
                            value.Id = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
                        }
                        myConnection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes by value.Id only, so the other fields of the object do not matter. A null value
        /// throws NullReferenceException, but only once the version check passes.
        /// </summary>
        public void IDTimeAccountDelete(IDTimeAccount value)
        {
            try
            {
                if (_version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        myConnection.Open();
                        using (SqlCommand sqlCommand = myConnection.CreateCommand())
                        {
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            sqlCommand.CommandText = "DeleteDochazka_Konto";
                            sqlCommand.Parameters.AddWithValue("@IdDochazka_Konto", value.Id);

                            sqlCommand.ExecuteNonQuery();
                        }
                        myConnection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the status ids linked to one time account, taken from the first column of each
        /// row. The list is empty when there are no links or the database is older than version 77.
        /// </summary>
        public List<int> IDTimeAccount_AssignedStatusesId_ListLoad(int idAccount)
        {
            List<int> listLoad = new List<int>();
            try
            {
                if (_version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        myConnection.Open();
                        using (SqlCommand sqlCommand = myConnection.CreateCommand())
                        {
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            sqlCommand.CommandText = "GetDochazka_Konto_Duvod_DuvodList";
                            sqlCommand.Parameters.AddWithValue("@Id_Dochazka_Konto", idAccount);

                            SqlDataReader dataReader = sqlCommand.ExecuteReader();
                            while (dataReader.Read())
                            {
                                listLoad.Add(dataReader.GetInt32(0));
                            }
                            dataReader.Close();
                        }
                        myConnection.Close();
                    }
                }

                return listLoad;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The reverse lookup of IDTimeAccount_AssignedStatusesId_ListLoad: given a status id, it
        /// returns the ids of the time accounts linked to it, from the first column of each row.
        /// </summary>
        public List<int> IDStatus_AssignedTimeAccountId_ListLoad(int idStatus)
        {
            List<int> listLoad = new List<int>();
            try
            {
                if (_version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        myConnection.Open();
                        using (SqlCommand sqlCommand = myConnection.CreateCommand())
                        {
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            sqlCommand.CommandText = "GetDochazka_Konto_Duvod_KontoList";
                            sqlCommand.Parameters.AddWithValue("@Id_Duvod", idStatus);

                            SqlDataReader dataReader = sqlCommand.ExecuteReader();
                            while (dataReader.Read())
                            {
                                listLoad.Add(dataReader.GetInt32(0));
                            }
                            dataReader.Close();
                        }
                        myConnection.Close();
                    }
                }

                return listLoad;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Removes a single account-status link, identified by the pair of ids. No result is read,
        /// so the caller cannot tell whether a matching link existed.
        /// </summary>
        public void IDStatus_AssignedTimeAccountId_Delete(int idTimeAccount, int idStatus)
        {
            try
            {
                if (_version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        myConnection.Open();
                        using (SqlCommand sqlCommand = myConnection.CreateCommand())
                        {
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            sqlCommand.CommandText = "DeleteDochazka_Konto_Duvod";
                            sqlCommand.Parameters.AddWithValue("@Id_Dochazka_Konto", idTimeAccount);
                            sqlCommand.Parameters.AddWithValue("@Id_Duvod", idStatus);

                            sqlCommand.ExecuteNonQuery();
                        }
                        myConnection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Adds the link for the pair of ids. As with the delete, no return value or row count is
        /// read back.
        /// </summary>
        public void IDStatus_AssignedTimeAccountId_Save(int idTimeAccount, int idStatus)
        {
            try
            {
                if (_version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        myConnection.Open();
                        using (SqlCommand sqlCommand = myConnection.CreateCommand())
                        {
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            sqlCommand.CommandText = "SaveDochazka_Konto_Duvod";
                            sqlCommand.Parameters.AddWithValue("@Id_Dochazka_Konto", idTimeAccount);
                            sqlCommand.Parameters.AddWithValue("@Id_Duvod", idStatus);

                            sqlCommand.ExecuteNonQuery();
                        }
                        myConnection.Close();
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public object Load(int id)
        {
            object load = null;
            try
            {
                if (_version >= _taMinDatabaseVersion)
                {
                    using (SqlConnection myConnection = new SqlConnection(_connectionString))
                    {
                        myConnection.Open();
                        using (SqlCommand sqlCommand = myConnection.CreateCommand())
                        {
                            sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                            sqlCommand.CommandText = "";
                            sqlCommand.Parameters.AddWithValue("@Id", id);

                            SqlDataReader dataReader = sqlCommand.ExecuteReader();
                            if (dataReader.Read())
                            {
                                load = new object();
                            }
                            dataReader.Close();
                        }
                        myConnection.Close();
                    }
                }

                return load;
            }
            catch
            {
                throw;
            }
        }
    }
}

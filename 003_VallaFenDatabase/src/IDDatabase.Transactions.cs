/*
 * Reads, saves and deletes transactions and their event lists through stored procedures, opening a
 * fresh SqlConnection from _connectionString for each call. Unlike the time-account methods, none
 * of these checks the database version. Loaded Transaction and TransactionEvent objects have
 * Changed set to false right after construction. An event has no id of its own here: saving and
 * deleting it both pass the transaction id, system, module, event code and order.
 * DeleteTransactionEvents instead removes every event of a transaction at once.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using VallaFen.Core;

namespace VallaFen.Database
{
    public partial class IDDatabase
    {
        /// <summary>
        /// Returns the transaction with the given id, or null when no row comes back. Only the
        /// first row is read, with columns taken by position as int, string, then four ints.
        /// </summary>
        public Transaction GetTransaction(int id)
        {
            try
            {
                Transaction transaction = null;
                using (SqlConnection myConnection = new SqlConnection(_connectionString))
                {
                    myConnection.Open();
                    using (SqlCommand sqlCommand = myConnection.CreateCommand())
                    {
                        sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlCommand.CommandText = "GetTransakce";
                        sqlCommand.Parameters.AddWithValue("@IdTransakce", id);

                        SqlDataReader dataReader = sqlCommand.ExecuteReader();

                        if (dataReader.Read())
                        {
                            transaction = new Transaction(dataReader.GetInt32(0),
                                                          dataReader.GetString(1),
                                                          dataReader.GetInt32(2),
                                                          dataReader.GetInt32(3),
                                                          dataReader.GetInt32(4),
                                                          dataReader.GetInt32(5));
                            // Changed is set to false after the constructor runs, whatever the
                            // constructor left in it, so an object built from a database row
                            // starts with Changed false.
                            transaction.Changed = false;
                        }
                    }
                    myConnection.Close();
                }

                return transaction;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns every transaction in the order the procedure yields them, each with Changed
        /// cleared. The list is empty, not null, when there are no rows.
        /// </summary>
        public List<Transaction> GetTransactions()
        {
            try
            {
                List<Transaction> listTransactions = new List<Transaction>();
                using (SqlConnection myConnection = new SqlConnection(_connectionString))
                {
                    myConnection.Open();

                    using (SqlCommand sqlCommand = myConnection.CreateCommand())
                    {
                        sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlCommand.CommandText = "GetTransakceList";

                        SqlDataReader sqlDataReader = sqlCommand.ExecuteReader();
                        while (sqlDataReader.Read())
                        {
                            Transaction transaction = new Transaction(sqlDataReader.GetInt32(0),
                                                                      sqlDataReader.GetString(1),
                                                                      sqlDataReader.GetInt32(2),
                                                                      sqlDataReader.GetInt32(3),
                                                                      sqlDataReader.GetInt32(4),
                                                                      sqlDataReader.GetInt32(5));
                            transaction.Changed = false;
                            listTransactions.Add(transaction);
                        }
                        sqlDataReader.Close();
                    }
                    myConnection.Close();
                }

                return listTransactions;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the transaction's fields to the save procedure and then stores the procedure's
        /// return value in transaction.Id, updating the caller's object in place.
        /// </summary>
        public void SaveTransaction(Transaction transaction)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(_connectionString))
                {
                    myConnection.Open();
                    using (SqlCommand sqlCommand = myConnection.CreateCommand())
                    {
                        sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlCommand.CommandText = "SaveTransakce";
                        sqlCommand.Parameters.AddWithValue("@IdTransakce", transaction.Id);
                        sqlCommand.Parameters.AddWithValue("@Nazev", transaction.Name);
                        sqlCommand.Parameters.AddWithValue("@HW_RidiciModul", transaction.IdSystem);
                        sqlCommand.Parameters.AddWithValue("@OK_KodUdalosti", transaction.IdEventOk);
                        sqlCommand.Parameters.AddWithValue("@KO_KodUdalosti", transaction.IdEventKo);
                        sqlCommand.Parameters.AddWithValue("@Priznaky", transaction.Flags);
                        // This parameter gets the procedure's integer return code. Its Value
                        // exists only after ExecuteNonQuery returns.
                        sqlCommand.Parameters.Add("@RETURN_VALUE", System.Data.SqlDbType.Int).Direction = System.Data.ParameterDirection.ReturnValue;

                        sqlCommand.ExecuteNonQuery();
                        // Reading the return value before ExecuteNonQuery would find it unset; the
                        // cast to int relies on a stored procedure's return code always being an
                        // int.
                        transaction.Id = (int)sqlCommand.Parameters["@RETURN_VALUE"].Value;
                    }
                    myConnection.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes by transaction id alone. Events are not touched here; DeleteTransactionEvents
        /// takes the same id for that.
        /// </summary>
        public void DeleteTransaction(int idTrasnaction)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(_connectionString))
                {
                    myConnection.Open();
                    using (SqlCommand sqlCommand = myConnection.CreateCommand())
                    {
                        sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlCommand.CommandText = "DeleteTransakce";
                        sqlCommand.Parameters.AddWithValue("@IdTransakce", idTrasnaction);
                        sqlCommand.ExecuteNonQuery();
                    }
                    myConnection.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Loads the events of one transaction from six int columns read by position, clears
        /// Changed on each, and returns them sorted by Order.
        /// </summary>
        public List<TransactionEvent> GetTransactionEvents(int idTransaction)
        {
            try
            {
                List<TransactionEvent> transactionEvents = new List<TransactionEvent>();
                using (SqlConnection myConnection = new SqlConnection(_connectionString))
                {
                    myConnection.Open();
                    using (SqlCommand sqlCommand = myConnection.CreateCommand())
                    {
                        sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlCommand.CommandText = "GetTransakce_Udalost";
                        sqlCommand.Parameters.AddWithValue("@IdTransakce", idTransaction);

                        SqlDataReader dataReader = sqlCommand.ExecuteReader();
                        while (dataReader.Read())
                        {
                            TransactionEvent transactionEvent = new TransactionEvent(dataReader.GetInt32(0),
                                                                                     dataReader.GetInt32(1),
                                                                                     dataReader.GetInt32(2),
                                                                                     dataReader.GetInt32(3),
                                                                                     dataReader.GetInt32(4),
                                                                                     dataReader.GetInt32(5));
                            transactionEvent.Changed = false;
                            transactionEvents.Add(transactionEvent);
                        }
                        dataReader.Close();
                    }
                    myConnection.Close();
                }

                // OrderBy is a stable sort, so events with equal Order keep the reader's order.
                // For example, Orders 3, 1, 1 read in that sequence come back as the two 1s in
                // their original order, then the 3.
                return transactionEvents.OrderBy(x => x.Order).ToList();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Passes the event's transaction, system, module, event code and order plus Flags. No
        /// return value is read, so the object gets nothing back from the database.
        /// </summary>
        public void SaveTransactionEvent(TransactionEvent transactionEvent)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(_connectionString))
                {
                    myConnection.Open();
                    using (SqlCommand sqlCommand = myConnection.CreateCommand())
                    {
                        sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlCommand.CommandText = "SaveTransakce_Udalost";
                        sqlCommand.Parameters.AddWithValue("@Id_Transakce", transactionEvent.Id_Transaction);
                        sqlCommand.Parameters.AddWithValue("@HW_RidiciModul", transactionEvent.IdSystem);
                        sqlCommand.Parameters.AddWithValue("@HW_SitovyModul", transactionEvent.IdModule);
                        sqlCommand.Parameters.AddWithValue("@KodUdalosti", transactionEvent.IdEvent);
                        sqlCommand.Parameters.AddWithValue("@Poradi", transactionEvent.Order);
                        sqlCommand.Parameters.AddWithValue("@Priznaky", transactionEvent.Flags);
                        sqlCommand.ExecuteNonQuery();
                    }
                    myConnection.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The event is identified by the values it holds at call time. These are the same five
        /// fields the save passes, with Flags the only saved field left out, so changing any of the
        /// five in memory changes what is sent.
        /// </summary>
        public void DeleteTransactionEvent(TransactionEvent transactionEvent)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(_connectionString))
                {
                    myConnection.Open();
                    using (SqlCommand sqlCommand = myConnection.CreateCommand())
                    {
                        sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlCommand.CommandText = "DeleteTransakce_Udalost";
                        sqlCommand.Parameters.AddWithValue("@Id_Transakce", transactionEvent.Id_Transaction);
                        sqlCommand.Parameters.AddWithValue("@HW_RidiciModul", transactionEvent.IdSystem);
                        sqlCommand.Parameters.AddWithValue("@HW_SitovyModul", transactionEvent.IdModule);
                        sqlCommand.Parameters.AddWithValue("@KodUdalosti", transactionEvent.IdEvent);
                        sqlCommand.Parameters.AddWithValue("@Poradi", transactionEvent.Order);
                        sqlCommand.ExecuteNonQuery();
                    }
                    myConnection.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes only the transaction id, where DeleteTransactionEvent passes each event's five key
        /// values. It therefore removes all of that transaction's events in one call.
        /// </summary>
        public void DeleteTransactionEvents(int idTransaction)
        {
            try
            {
                using (SqlConnection myConnection = new SqlConnection(_connectionString))
                {
                    myConnection.Open();
                    using (SqlCommand sqlCommand = myConnection.CreateCommand())
                    {
                        sqlCommand.CommandType = System.Data.CommandType.StoredProcedure;
                        sqlCommand.CommandText = "DeleteTransakce_Udalost_IdTransakce";
                        sqlCommand.Parameters.AddWithValue("@Id_Transakce", idTransaction);
                        sqlCommand.ExecuteNonQuery();
                    }
                    myConnection.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Runs a parameterless stored procedure and reads no result, so the only feedback the
        /// caller gets is an exception when the call fails.
        /// </summary>
        public void ReloadTransactionServerConfiguration()
        {
            try
            {
                SqlConnection myConnection = new SqlConnection(_connectionString);
                SqlCommand myCommand = new SqlCommand();
                myCommand.Connection = myConnection;
                myConnection.Open();

                myCommand.CommandText = "ReloadTransactionServerConfiguration";
                myCommand.CommandType = System.Data.CommandType.StoredProcedure;
                myCommand.ExecuteNonQuery();

                myConnection.Close();
            }
            catch
            {
                throw;
            }
        }
    }
}

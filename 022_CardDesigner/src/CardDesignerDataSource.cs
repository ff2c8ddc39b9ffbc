/*
 * Loads one row from a SQL Server query and exposes it for binding. GetData opens a connection and
 * runs the select with an optional single parameter. It rebuilds the column list from the result's
 * names and field types, keeps only the first row's values in Data, closes the connection and
 * raises DataChanged. Data and Columns share indexes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Common;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace CardDesigner
{
    public class CardDesignerDataSource
    {
        private string _connectionString = string.Empty;
        private string _selectString = string.Empty;
        private string _paramName = string.Empty;
        private object _paramValue = null;
        /// <summary>
        /// Values of the first row, matching Columns by position; empty when the query returned no
        /// rows.
        /// </summary>
        private object[] _data = new object[0];

        private List<CardDesignerBindingObject> _columns = new List<CardDesignerBindingObject>();

        public CardDesignerDataSource(string connectionString, string selectString, string paramName)
        {
            _connectionString = connectionString;
            _selectString = selectString;
            _paramName = paramName;
        }

        public string ConnectionString
        {
            get { return _connectionString;  }
        }

        public string SelectString
        {
            get { return _selectString; }
        }

        public string ParamName
        {
            get { return _paramName; }
        }

        public object[] Data
        {
            get { return _data; }
        }

        public object ParamValue
        {
            get { return _paramValue; }
        }

        public List<CardDesignerBindingObject> Columns
        {
            get { return _columns; }
        }

        public event EventHandler DataChanged;

        public void GetData(object param)
        {
            _paramValue = param;

            SqlConnection conn = new SqlConnection(_connectionString);

            try
            {
                conn.Open();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            try
            {
                SqlCommand cmd = new SqlCommand(_selectString, conn);

                if (param != null)
                {
                    // Added only for a non-null param and then given param as its value, so a null
                    // call runs the select with no parameters.
                    SqlParameter p = cmd.Parameters.Add(new SqlParameter(_paramName, param.GetType()));
                    p.Value = param;
                }

                SqlDataReader reader = cmd.ExecuteReader();

                // Rebuilt on every call, even when no row follows.
                _columns = new List<CardDesignerBindingObject>();

                for (int i = 0; i < reader.FieldCount; i++)
                {
                    CardDesignerBindingObject col = new CardDesignerBindingObject(reader.GetName(i), reader.GetFieldType(i));
                    _columns.Add(col);
                }

                // Only the first row is read; any later rows are ignored.
                if (reader.Read())
                {
                    _data = new object[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        _data[i] = reader.GetValue(i);
                    }
                }
                else
                {
                    _data = new object[0];
                }

                reader.Close();
            }
            catch (Exception ex)
            {
                // On failure the connection is closed and the exception rethrown; DataChanged is
                // not raised, though Columns may already have been replaced.
                conn.Close();  
                throw ex;
            }

            conn.Close();

            // Raised only after a successful load.
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);


        }
    }
}

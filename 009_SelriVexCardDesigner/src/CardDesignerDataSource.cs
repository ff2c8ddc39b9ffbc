/*
 * Runs one SQL select, optionally with a single parameter, and keeps the column list and first row
 * of the result for binding. GetData replaces Columns and Data together, so Data[i] holds the
 * value for Columns[i], and then raises DataChanged. Columns carry the reader's field names and
 * types, which binding containers filter by their acceptable type.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data.SqlClient;

#endregion

namespace SelriVex.CardDesigner
{
    /// <summary>
    /// This class is just to present data to be bound with card designer designer objects
    /// </summary>
    public class CardDesignerDataSource
    {
        #region Private variables

        // MSSQL connection string
        string _connectionString = string.Empty;
        // Select command
        string _selectString = string.Empty;
        // Param name for paramerized query
        string _paramName = string.Empty;
        // Current data
        object[] _data = new object[] { };
        // Param current valuer
        object _paramValue = null;
        // Columns relfecting current data structure
        List<CardDesignerBindingObject> _columns=new List<CardDesignerBindingObject>();

        #endregion

        #region Properties

        public string ConnectionString
        {
            get { return _connectionString; }
        }
        public string SelectString
        {
            get { return _selectString; }
        }
        public string ParamName
        {
            get { return _paramName; }
        }
        /// <summary>
        /// The array is replaced on each GetData call rather than filled in place, so a reference
        /// held from earlier keeps the older row.
        /// </summary>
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

        #endregion

        #region Events

        public event EventHandler DataChanged;

        #endregion

        #region Constructors

        public CardDesignerDataSource(string connectionString, string selectString, string paramName)
        {
            _connectionString = connectionString;
            _selectString = selectString;
            _paramName = paramName;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Perform select command and read data
        /// </summary>
        /// <param name="param">Command parameter</param>
        public void GetData(object param)
        {
            // The parameter is recorded before the query runs, so ParamValue changes even if the
            // query then throws.
            _paramValue = param;

            SqlConnection conn = new SqlConnection(_connectionString);
            try{conn.Open();}
            catch (Exception exc){throw exc;}

            try
            {
                // When param is null no parameter is added, so the select text must then need
                // none.
                SqlCommand cmd = new SqlCommand(_selectString, conn);
                // Prepare param
                if (param != null)cmd.Parameters.Add(new SqlParameter(_paramName, param.GetType())).Value=param;
                // Read data
                SqlDataReader reader = cmd.ExecuteReader();

                // The column list is rebuilt on every call, including when the result has no rows.
                _columns = new List<CardDesignerBindingObject>();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    // Create a column on each field
                    CardDesignerBindingObject c = new CardDesignerBindingObject(reader.GetName(i), reader.GetFieldType(i));

                    _columns.Add(c);
                }

                // Only the first row is kept. With no rows, Data becomes an empty array while
                // Columns still lists the fields.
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
                    _data = new object[]{};
                }

                reader.Close();
            }
            catch (Exception exc) { throw exc; }
            finally{conn.Close();}

            // This is reached only after the query succeeds, because any exception leaves the
            // method earlier.
            if (DataChanged != null) DataChanged(this, EventArgs.Empty);
        }

        #endregion
    }
}

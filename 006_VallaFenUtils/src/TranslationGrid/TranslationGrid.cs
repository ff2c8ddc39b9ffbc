/*
 * Shows a NameValueCollection in a two-column DataGrid and writes edited values back into it.
 * Setting Dictionary copies each value into a new table whose name matches the table style.
 * Reading Dictionary first copies column 1 of row i back to key i, so the rows must stay in
 * collection order. Focus handlers steer the caret into the translation column, the only one that
 * accepts edits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace VallaFen.Utils.TranslationGrid
{
    public class TranslationGrid : DataGrid
    {

        private NameValueCollection _dictionary;

        public TranslationGrid(NameValueCollection nv)
            : base()
        {

            this.CaptionVisible = false;
            this.AllowSorting = true;
            this.FlatMode = false;
            this.ReadOnly = true;
            this.BorderStyle = BorderStyle.Fixed3D;

            DataGridTableStyle dts = new DataGridTableStyle();

            dts.PreferredRowHeight = DataGrid.DefaultFont.Height + 8;
            dts.AllowSorting = true;
            // Must equal the DataTable name used in ViewDictionary, or these column styles are not
            // applied to the bound table.
            dts.MappingName = "Promenne";
            dts.RowHeadersVisible = false;

            
            DataGridTextBoxColumn style = null;
            style = new DataGridTranslationKeyColumn();
            style.HeaderText = "Current text";
            style.MappingName = "Key";
            style.Width = 150;
            style.ReadOnly = true;
            dts.GridColumnStyles.Add(style);

            style = new DataGridTranslationColumn();
            style.HeaderText = "Translated text";
            style.MappingName = "Value";
            style.Width = 150;
            style.ReadOnly = false;
            dts.GridColumnStyles.Add(style);

            this.TableStyles.Add(dts);
            // Grid sorting is switched off here so that row i still corresponds to key i when
            // LoadDictionary copies the values back.
            this.AllowSorting = false;

            this.CurrentCellChanged += new EventHandler(Grid_CurCellChange);
            this.Enter += new EventHandler(Grid_Enter);

            this.Dictionary = nv;
            
        }


        protected void Grid_CurCellChange(object sender, EventArgs e)
        {
            int position = this.CurrentCell.ColumnNumber;
            int row = this.CurrentCell.RowNumber;

            // Selecting a cell in the key column moves the caret to the translation cell of the
            // same row, so the key column never keeps focus.
            if (position == 0)
            {
                this.CurrentCell = new DataGridCell(row, 1);
            }
        }
        protected void Grid_Enter(object sender, EventArgs e)
        {
            this.CurrentCell = new DataGridCell(this.CurrentCell.RowNumber, 1);
        }
        

        private void LoadDictionary()
        {
            DataTable dataTable = this.DataSource as DataTable;
            for (int i = 0; i < _dictionary.Count; i++)
            {
                // Set replaces all values under the key. For example, with keys a and b and row 1
                // edited to "X", key b becomes "X".
                _dictionary.Set(_dictionary.GetKey(i), dataTable.Rows[i][1] as string);
            }
        }
        private void ViewDictionary()
        {
            if (_dictionary != null)
            {
                DataTable dtMain = new DataTable("Promenne");

                dtMain.Columns.Add("Key", typeof(string));
                dtMain.Columns.Add("Value", typeof(string));

                for (int i = 0; i < _dictionary.Count; i++)
                {
                    // Both columns start with the current value, so the left column shows the text
                    // being replaced rather than the key itself.
                    dtMain.Rows.Add(new Object[] {_dictionary[i] , _dictionary[i], });
                }
                this.DataSource = dtMain;
            }
        }

        public System.Collections.Specialized.NameValueCollection Dictionary
        {
            set
            {
                this._dictionary = value;
                this.ViewDictionary();
            }
            get
            {
                this.LoadDictionary();
                return _dictionary;
            }
        }

    }
}

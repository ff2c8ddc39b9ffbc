/*
 * Shows a NameValueCollection in a two-column DataGrid: a read-only column with each entry's
 * current value, and an editable copy of that value. Setting Dictionary builds a DataTable named
 * Promenne, matching the table style's MappingName. Reading Dictionary writes the edited column
 * back into the collection by position. Focus is kept on the editable column.
 */
namespace RALLARIO.Winform.Translations
{
    using System;
    using System.Windows.Forms;
    using System.Data;
    using System.Collections.Specialized;

    public class TranslationGrid : DataGrid
    {
        private NameValueCollection _dictionary;

        public TranslationGrid(NameValueCollection nv)
        {
            CaptionVisible =false;
            AllowSorting =false;
            
            FlatMode=false;
            // Not ReadOnly: Mono's DataGrid drops every commit of a read-only grid. The new-row line
            // is left out by the view instead (ViewDictionary).
            ReadOnly=false;
            BorderStyle =BorderStyle.Fixed3D;

            DataGridTableStyle tableStyle =new DataGridTableStyle();
            tableStyle.PreferredRowHeight = System.Windows.Forms.Control.DefaultFont.Height +8;
            tableStyle.AllowSorting =true;

            tableStyle.MappingName = "Promenne";
            tableStyle.RowHeadersVisible =	false;

            DataGridTextBoxColumn col = new DataGridTranslationKeyColumn();
            col.HeaderText ="Current text";
            col.MappingName ="Key";
            col.Width =150;
            col.ReadOnly =true;

            tableStyle.GridColumnStyles.Add(col);

            col = new DataGridTranslationColumn();
            col.HeaderText ="Translated text";
            col.MappingName ="Value";
            col.Width =150;
            col.ReadOnly =false;

            tableStyle.GridColumnStyles.Add(col);
            
            TableStyles.Add(tableStyle);
            
            AllowSorting =false;

            CurrentCellChanged += new System.EventHandler(this.Grid_CurCellChange);
            this.Enter +=new EventHandler(Grid_Enter);
            
            this.Dictionary=nv;

        }


        protected void Grid_CurCellChange(object sender, System.EventArgs e)
        {
            int col = CurrentCell.ColumnNumber;
            int row = CurrentCell.RowNumber;
            if (col==0) CurrentCell=new DataGridCell(row,1);
        }

        protected void Grid_Enter(object sender, System.EventArgs e)
        {
            CurrentCell=new DataGridCell(CurrentCell.RowNumber,1);
        }

        private void LoadDictionary()
        {
            DataTable dt=this.DataSource as DataTable;
            for (int i=0;i<_dictionary.Count;i++)
            {
                // Row i is paired with key i, which holds because rows are added in collection
                // order and AllowNew is off. For example, the entry btnOk=OK shows as (OK, OK);
                // typing Accept in column 1 makes it btnOk=Accept. An empty cell (DBNull) becomes
                // null. A dictionary must have been set before this runs.
                _dictionary.Set(_dictionary.GetKey(i),dt.Rows[i][1] as string);

            }
        }

        private void ViewDictionary()
        {
            if (this._dictionary!=null)
            {
                DataTable dt=new DataTable("Promenne");
                dt.Columns.Add("Key",typeof(string));
                dt.Columns.Add("Value",typeof(string));
                for (int i=0;i<this._dictionary.Count;i++)
                {
                    // Both cells take the value at index i, not the key, so the read-only column
                    // shows the existing text.
                    string[] arr=new string[2];arr[0]=_dictionary[i];arr[1]=_dictionary[i];
                    dt.Rows.Add(arr);
                }
                // Without the new-row line, the row count equals the collection count, which
                // LoadDictionary relies on.
                dt.DefaultView.AllowNew=false;
                this.DataSource=dt;
            }
        }

        public NameValueCollection Dictionary
        {
            get 
            {   
                LoadDictionary();
                return this._dictionary;
            }
            set
            {
                _dictionary=value;
                ViewDictionary();
            }
        }
    }
}

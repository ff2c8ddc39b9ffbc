/*
 * Adds helpers to WinForms controls: widening a combo box drop-down to fit its longest item,
 * copying selected list view rows as delimited text, and selecting every list view item.
 */
using System.Text;
using System.Windows.Forms;

namespace VallaFen.Core
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Measures each item's display text, read through reflection from the property named by
        /// DisplayMember when one is set and from ToString otherwise. An item lacking that
        /// property, or whose value is null, raises an exception, which is rethrown.
        /// </summary>
        public static void SetDropDownWidth(this ComboBox comboBox)
        {
            try
            {
                float width = 0.0f;
                foreach (object obj in comboBox.Items)
                {
                    string txtValue = string.Empty;
                    if (!string.IsNullOrEmpty(comboBox.DisplayMember))
                        txtValue = obj.GetType().GetProperty(comboBox.DisplayMember).GetValue(obj, null).ToString();
                    else
                        txtValue = obj.ToString();
                    // Width is a string extension called with the combo box's font; the widest
                    // result is kept.
                    float temp = txtValue.Width(comboBox.Font);
                    if (temp > width)
                        width = temp;
                }
                // The width only grows, never shrinks. For example, a widest text of 120.4 becomes
                // 121 when the current width is 100.
                if (comboBox.DropDownWidth < width)
                    comboBox.DropDownWidth = (int)(width + 1.0f);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Joins cells with columnSeparator and starts a new line before each row except the first,
        /// so no line break trails the result. For example, with a header and a tab separator,
        /// columns A and B and one selected row 1, 2 give "A\tB", a line break, then "1\t2".
        /// </summary>
        public static string SelectedItemsToString(this ListView listView, string columnSeparator, bool containHeader)
        {
            try
            {
                StringBuilder builder = new StringBuilder();
                if (containHeader)
                {
                    for (int columnNo = 0; columnNo < listView.Columns.Count; columnNo++)
                        builder.Append(columnNo == 0 ? listView.Columns[columnNo].Text : columnSeparator + listView.Columns[columnNo].Text);
                }

                foreach (ListViewItem item in listView.SelectedItems)
                {
                    for (int subItemNo = 0; subItemNo < item.SubItems.Count; subItemNo++)
                    {
                        if (subItemNo == 0)
                        {
                            if (builder.Length > 0)
                                builder.AppendLine();
                        }
                        else
                            builder.Append(columnSeparator);
                        builder.Append(item.SubItems[subItemNo].Text);
                    }
                }
                return builder.ToString();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Selects every item, whatever the list view's MultiSelect setting.
        /// </summary>
        public static void SelectAll(this ListView listView)
        {
            try
            {
                foreach (ListViewItem item in listView.Items)
                {
                    item.Selected = true;
                }
            }
            catch
            {
                throw;
            }
        }

    }
}

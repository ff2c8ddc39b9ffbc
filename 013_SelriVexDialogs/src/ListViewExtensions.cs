/*
 * Windows Forms list-view helpers for column sorting with a header arrow, saving and restoring the
 * sort state, and selecting every item. ListView_ColumnClick has the ColumnClick handler
 * signature. It reuses or installs a ListViewItemComparer, flips the direction on a repeated click
 * or switches the column, draws the arrow through SetSortIcon and sorts. SetSortIcon sends native
 * header messages with an HDITEM struct through user32 SendMessage. The configuration methods
 * store the column and direction under keys prefixed with the control's Name, and later rebuild a
 * comparer from them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Specialized;
using RALLARIO.Winform.Configuration;
using VallaFen.Utils;

namespace SelriVex.Dialogs
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class ListViewExtensions
    {
        /// <summary>
        /// LVM_GETHEADER is 0x1000 + 31 = 0x101F and asks the list view for its header control's
        /// handle.
        /// </summary>
        public const int LVM_FIRST = 0x1000;  // List messages
        public const int LVM_GETHEADER = LVM_FIRST + 31;

        public const int HDM_FIRST = 0x1200;     // Header messages
        /// <summary>
        /// GETITEM (0x120B) and SETITEM (0x120C) form a read-modify-write of one column's header
        /// item.
        /// </summary>
        public const int HDM_GETITEM = (HDM_FIRST + 11);
        public const int HDM_SETITEM = (HDM_FIRST + 12);

        /// <summary>
        /// Sequential layout mirrors the native HDITEM, so field order and sizes must match it
        /// because the struct is passed by reference. mask tells the call which fields to read or
        /// write.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct HDITEM
        {
            public Mask mask;
            public int cxy;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string pszText;
            public IntPtr hbm;
            public int cchTextMax;
            public Format fmt;
            public IntPtr lParam;
            // _WIN32_IE >= 0x0300 
            public int iImage;
            public int iOrder;
            // _WIN32_IE >= 0x0500
            public uint type;
            public IntPtr pvFilter;
            // _WIN32_WINNT >= 0x0600
            public uint state;

            [Flags]
            public enum Mask
            {
                Format = 0x0004,  // HDI_FORMAT
            }

            [Flags]
            public enum Format
            {
                SortDown = 0x0200,  // HDF_SORTDOWN
                SortUp = 0x0400,   // HDF_SORTUP
            }
        }

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// The ref overload marshals HDITEM in both directions, so HDM_GETITEM can fill fmt back
        /// in.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, ref HDITEM lParam);

        /// <summary>
        /// Reads each column's format, sets the arrow on columnIndex only when order is not None,
        /// clears both arrow flags elsewhere, and writes the format back. A zero result from either
        /// message throws a Win32Exception built from the last error.
        /// </summary>
        public static void SetSortIcon(this ListView listViewControl, int columnIndex, SortOrder order)
        {
            // The header messages exist only in Windows' user32; elsewhere no arrow is drawn.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            // The header handle is fetched once and used for every column.
            IntPtr columnHeader = SendMessage(listViewControl.Handle, LVM_GETHEADER, IntPtr.Zero, IntPtr.Zero);
           
            for (int columnNumber = 0; columnNumber <= listViewControl.Columns.Count - 1; columnNumber++)
            {
                // wParam carries the zero-based column index.
                IntPtr ptrColumn = new IntPtr(columnNumber);

                // With only the format mask set, the get reads just fmt and the set changes only
                // the format, leaving the text and width as they are.
                HDITEM item = new HDITEM
                {
                    mask = HDITEM.Mask.Format
                };
               
                if (SendMessage(columnHeader, HDM_GETITEM, ptrColumn, ref item) == IntPtr.Zero)
                    throw new Win32Exception();

                if (order != SortOrder.None && columnNumber == columnIndex)
                {
                    switch (order)
                    {
                        case SortOrder.Ascending:
                            // Clearing the opposite flag first keeps a single arrow: fmt holding
                            // SortDown ends up with SortUp only. Other format bits are kept.
                            item.fmt &= ~HDITEM.Format.SortDown;
                            item.fmt |= HDITEM.Format.SortUp;

                            break;

                        case SortOrder.Descending:
                            item.fmt &= ~HDITEM.Format.SortUp;
                            item.fmt |= HDITEM.Format.SortDown;
                            break;
                    }
                }
                else
                {
                    // This branch also runs for every column when order is None or columnIndex
                    // matches no column, which removes all arrows.
                    item.fmt &= ~(HDITEM.Format.SortDown | HDITEM.Format.SortUp);
                }

                if (SendMessage(columnHeader, HDM_SETITEM, ptrColumn, ref item) == IntPtr.Zero)
                    throw new Win32Exception();
            }
        }
        
        /// <summary>
        /// A click on the already sorted column flips the direction. A click on another column
        /// changes only Column and keeps the current direction, so column 2 descending followed by
        /// a click on column 3 gives column 3 descending.
        /// </summary>
        public static void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (sender is ListView)
            {
                ListView listView = (ListView)sender;

                ListViewItemComparer comparer = null;
                if (listView.ListViewItemSorter is ListViewItemComparer)
                {
                    comparer = (ListViewItemComparer)listView.ListViewItemSorter;
                    if (comparer.Column == e.Column)
                    {
                        comparer.Ascending = !comparer.Ascending;
                    }
                    else
                    {
                        comparer.Column = e.Column;
                    }
                }
                else
                {
                    comparer = new ListViewItemComparer(e.Column);
                    listView.ListViewItemSorter = comparer;
                }

                // The arrow follows the comparer's state after the toggle.
                if (comparer.Ascending)
                    SetSortIcon(listView, comparer.Column, SortOrder.Ascending);
                else
                    SetSortIcon(listView, comparer.Column, SortOrder.Descending);

                listView.Sort();
            }
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        public static void SetListViewItemComparerConfiguration(NameValueCollection cfg, ListView listView)
        {
            // Nothing is saved unless the sorter is a ListViewItemComparer. A view named "list1"
            // writes "list1_SortColumn" and "list1_SortOrderAscending".
            if (listView.ListViewItemSorter is ListViewItemComparer)
            {
                ConfigurationXml.SetValue(cfg, listView.Name + "_SortColumn", ((ListViewItemComparer)listView.ListViewItemSorter).Column);
                ConfigurationXml.SetValue(cfg, listView.Name + "_SortOrderAscending", ((ListViewItemComparer)listView.ListViewItemSorter).Ascending);
            }
        }

        public static void GetListViewItemComparerConfiguration(NameValueCollection cfg, ListView listView)
        {
            // The casts expect an int and a bool back, and 0 and true are passed as the defaults.
            int col = (int)ConfigurationXml.GetValue(cfg, listView.Name + "_SortColumn", 0);
            bool asc = (bool)ConfigurationXml.GetValue(cfg, listView.Name + "_SortOrderAscending", true);
            // Any existing sorter is replaced, and the arrow is redrawn to match.
            listView.ListViewItemSorter = new ListViewItemComparer(col, asc);
            if (asc)
                ListViewExtensions.SetSortIcon(listView, col, SortOrder.Ascending);
            else
                ListViewExtensions.SetSortIcon(listView, col, SortOrder.Descending);
        }


        /// <summary>
        /// There is no this parameter, so this is called as a plain static method and not as an
        /// extension.
        /// </summary>
        public static void SelectAllItems(ListView listView)
        {
            foreach (ListViewItem item in listView.Items)
            {
                item.Selected = true;
            }
        }
    }
}

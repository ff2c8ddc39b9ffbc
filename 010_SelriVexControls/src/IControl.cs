using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VallaFen.Database;

namespace SelriVex.Controls
{
    /// <summary>
    /// A view that a toolbar host shows: its toolbar button, the buttons it adds, its captions,
    /// the database it reads and the settings the host saves for it.
    /// </summary>
    public interface IControl
    {
        event EventHandler DisableRefreshButton;
        event EventHandler EnableRefreshButton;
        event EventHandler DisableSaveMenuItem;
        event EventHandler EnableSaveMenuItem;
        event EventHandler RefreshButtonHint;

        Button Button { get; }
        List<Button> Buttons { get; }
        string ButtonHint { get; }
        string Caption { get; }
        IDDatabase Database { set; }
        System.Net.IPAddress MicroreaderIPAddress { set; }
        int MicroreaderIPPort { set; }
        bool ConnectMicroreader { set; }

        void RefreshData();
        void ReadVisualSetting();
        void WriteVisualSetting();
        void Close();
    }
}

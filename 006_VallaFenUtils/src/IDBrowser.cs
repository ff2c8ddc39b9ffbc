using System;
using System.Drawing;
using System.Windows.Forms;

namespace VallaFen.Utils
{
    /// <summary>
    /// Window showing an HTML report (a file or a string) with a print button; PrintSilent prints
    /// a report without showing it.
    /// </summary>
    public class IDBrowser : Form
    {
        private static IDBrowser _browser = null;
        private WebBrowser _webBrowser;
        private ToolStrip _toolStrip;
        private ToolStripButton _printButton;

        public IDBrowser()
        {
            _webBrowser = new WebBrowser();
            _toolStrip = new ToolStrip();
            _printButton = new ToolStripButton();
            SuspendLayout();
            _printButton.Name = "_printButton";
            _printButton.Text = UtilsText.rsPrint;
            _printButton.Click += new EventHandler(this.printButton_Click);
            _toolStrip.Items.Add(_printButton);
            _webBrowser.Dock = DockStyle.Fill;
            Controls.Add(_webBrowser);
            Controls.Add(_toolStrip);
            ClientSize = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
            Name = "IDBrowser";
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Shared window; a closed one is replaced by a new one.
        /// </summary>
        public static IDBrowser Browser
        {
            get
            {
                if (_browser == null || _browser.IsDisposed)
                {
                    _browser = new IDBrowser();
                }
                return _browser;
            }
        }

        public void OpenFile(string fileName)
        {
            _webBrowser.Navigate(new Uri(fileName));
            ShowBrowser();
        }

        public void OpenString(string html)
        {
            _webBrowser.DocumentText = html;
            ShowBrowser();
        }

        /// <summary>
        /// Loads the page into a hidden browser and prints it once loaded, then disposes it.
        /// </summary>
        public static void PrintSilent(string html)
        {
            WebBrowser webBrowser = new WebBrowser();
            webBrowser.DocumentCompleted += delegate(object sender, WebBrowserDocumentCompletedEventArgs e)
            {
                webBrowser.Print();
                webBrowser.Dispose();
            };
            webBrowser.DocumentText = html;
        }

        private void ShowBrowser()
        {
            if (!Visible)
            {
                Show();
            }
            Activate();
        }

        private void printButton_Click(object sender, EventArgs e)
        {
            _webBrowser.ShowPrintDialog();
        }
    }
}

/*
 * Downloads the release description, compares its version with the running program's, and either
 * offers to open the download link or reports that no newer release exists. Any failure along the
 * way is shown as an error message.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace VallaFen.Utils
{
    /// <summary>
    /// Update check: reads the release description at UtilsText.rsUpgradeLink, an XML document
    /// holding a "version" and a "link" element, and offers the link when that version is newer
    /// than the running program.
    /// </summary>
    public class CheckVersion
    {
        public static void FromWeb()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                XmlDocument doc = new XmlDocument();
                using (WebClient client = new WebClient())
                {
                    doc.LoadXml(client.DownloadString(UtilsText.rsUpgradeLink));
                }
                // A missing "version" element, or text that is not a version, throws and lands in
                // the catch below.
                Version available = new Version(doc.SelectSingleNode("//version").InnerText.Trim());
                // The entry assembly can be null when the code runs without one, hence the
                // fallback.
                Version running = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version;
                // The wait cursor is reset before any message box, so no busy cursor shows while
                // the question is open.
                Cursor.Current = Cursors.Default;
                if (available > running)
                {
                    if (MessageBox.Show(string.Format(UtilsText.rsNewRelase1, available) + "\r\n" + UtilsText.rsNewRelase2, UtilsText.rsQuery,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The link is read only after the user agrees.
                        Process.Start(doc.SelectSingleNode("//link").InnerText.Trim());
                    }
                }
                else
                {
                    MessageBox.Show(UtilsText.rsNoNewRelase, UtilsText.rsRelaseInfo, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show(ex.Message, DiaText.Dictionary[DiaText.ERROR], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

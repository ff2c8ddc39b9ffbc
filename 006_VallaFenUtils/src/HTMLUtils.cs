/*
 * Builds report HTML out of string pieces. Small methods each return a single opening or closing
 * tag, or a cell. CreateTable and CreateModuleUdalostiHtml assemble tables from a ListView or from
 * controller data. CreateHTML wraps a finished body into a full page with doctype, head, main
 * heading and a dated note. Only ListView texts, controller names, module texts and event
 * descriptions pass through Encode; every other value goes into the markup unchanged.
 */
using System;
using System.Text;
using System.Windows.Forms;
using VallaFen.Core;

namespace VallaFen.Utils
{
    /// <summary>
    /// Writers of the HTML pieces the print and preview reports are built from: "to" opens a tag,
    /// "tc" closes it. Cell and heading texts are written as given, so they may carry markup.
    /// </summary>
    public class HTMLUtils
    {
        /// <summary>
        /// Default style sheet of the reports (passed to Header as its css).
        /// </summary>
        public static string CCSStyle = "body {font-family: Sans-Serif; font-size: 80%;} table {border-collapse: collapse; width: 100%; font-size: 100%;} "
            + "td {border: 1px solid black; padding: 0.1em 0.2em 0.1em 0.2em;} th {border: 1px solid black; padding: 0.2em; background-color: #ddd; text-align: left;} "
            + "h1 {font-size: 120%; font-weight: bold; border-bottom: 1px solid black;} h2 {font-size: 110%; font-weight: bold;} .Poznamka {font-size: 70%;}";

        /// <summary>
        /// The HTML 4.01 Strict doctype line, which CreateHTML writes first.
        /// </summary>
        public static string DocType401()
        {
            return "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01//EN\" \"http://www.w3.org/TR/html4/strict.dtd\">\r\n";
        }

        public static string toHTML() { return "<html>\r\n"; }
        public static string tcHTML() { return "</html>\r\n"; }
        public static string toBody() { return "<body>\r\n"; }
        public static string tcBody() { return "</body>\r\n"; }
        public static string toTable() { return "<table>\r\n"; }
        /// <summary>
        /// The id is inserted between the quotes as given.
        /// </summary>
        public static string toTable(string id) { return "<table id=\"" + id + "\">\r\n"; }
        public static string tcTable() { return "</table>\r\n"; }
        /// <summary>
        /// Row openers carry no line break; tcTR ends each row with one, so each row takes one
        /// line.
        /// </summary>
        public static string toTR() { return "<tr>"; }
        public static string toTRClass(string cssClass) { return "<tr class=\"" + cssClass + "\">"; }
        public static string toTRId(string id) { return "<tr id=\"" + id + "\">"; }
        public static string tcTR() { return "</tr>\r\n"; }

        /// <summary>
        /// The head holds one style element (scripts address it as document.styleSheets[0]) and a
        /// script element only when a script is given.
        /// </summary>
        public static string Header(string title, string css, string script)
        {
            // Title and css are written unchanged; CreateHTML passes CCSStyle as the css.
            StringBuilder sb = new StringBuilder();
            sb.Append("<head>\r\n");
            sb.Append("<title>" + title + "</title>\r\n");
            sb.Append("<style type=\"text/css\">\r\n" + css + "\r\n</style>\r\n");
            // An empty or null script leaves out the script element entirely.
            if (!string.IsNullOrEmpty(script))
            {
                sb.Append("<script type=\"text/javascript\">\r\n" + script + "\r\n</script>\r\n");
            }
            sb.Append("</head>\r\n");
            return sb.ToString();
        }

        public static string tableCell(object value)
        {
            return tableCell(value, string.Empty, 1, 1);
        }

        public static string tableCell(object value, string cssClass)
        {
            return tableCell(value, cssClass, 1, 1);
        }

        public static string tableCell(object value, string cssClass, int colspan, int rowspan)
        {
            // The value is turned into text by string concatenation, so null gives an empty cell.
            // Example: value 5, class x, colspan 2 and rowspan 1 give a td with class x and
            // colspan 2 around 5.
            return "<td" + Attributes(cssClass, colspan, rowspan) + ">" + value + "</td>";
        }

        public static string tableHeaderCell(string text)
        {
            return tableHeaderCell(text, string.Empty, 1);
        }

        public static string tableHeaderCell(string text, string cssClass, int colspan)
        {
            // Header cells never span rows.
            return "<th" + Attributes(cssClass, colspan, 1) + ">" + text + "</th>";
        }

        public static string th1(string text) { return "<h1>" + text + "</h1>\r\n"; }
        public static string th2(string text) { return "<h2>" + text + "</h2>\r\n"; }

        /// <summary>
        /// A paragraph of the given class; the class may be written as a selector (".paticka").
        /// </summary>
        public static string tp(string text, string cssClass)
        {
            // Example: ".paticka" and "paticka" both give class paticka, and an empty class gives
            // a paragraph with no attributes.
            return "<p" + Attributes(cssClass.TrimStart('.'), 1, 1) + ">" + text + "</p>\r\n";
        }

        private static string Attributes(string cssClass, int colspan, int rowspan)
        {
            // Each attribute is written only when it differs from its default of no class and a
            // span of 1. Example: ("Poznamka", 2, 1) gives class Poznamka and colspan 2 with no
            // rowspan, and ("", 1, 1) gives an empty string.
            string attributes = string.Empty;
            if (!string.IsNullOrEmpty(cssClass)) attributes += " class=\"" + cssClass + "\"";
            if (colspan > 1) attributes += " colspan=\"" + colspan + "\"";
            if (rowspan > 1) attributes += " rowspan=\"" + rowspan + "\"";
            return attributes;
        }

        /// <summary>
        /// Plain text made safe inside an element.
        /// </summary>
        private static string Encode(string text)
        {
            // Ampersands are replaced first, so the ampersands of the entities added next are not
            // escaped again. Example: "a<b & c" becomes "a&lt;b &amp; c".
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        /// <summary>
        /// The list's columns as header cells and its items as rows, texts HTML-encoded.
        /// </summary>
        public static string CreateTable(ListView listView)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(toTable());
            sb.Append(toTR());
            foreach (ColumnHeader column in listView.Columns)
            {
                // One header row is made from the column captions.
                sb.Append(tableHeaderCell(Encode(column.Text)));
            }
            sb.Append(tcTR());
            foreach (ListViewItem item in listView.Items)
            {
                sb.Append(toTR());
                for (int i = 0; i < listView.Columns.Count; i++)
                {
                    // Every row gets exactly one cell per column: missing subitems become a
                    // non-breaking space, and subitems past the last column are left out. Example:
                    // three columns and an item with two subitems give a third cell holding
                    // &nbsp;.
                    sb.Append(tableCell(i < item.SubItems.Count ? Encode(item.SubItems[i].Text) : "&nbsp;"));
                }
                sb.Append(tcTR());
            }
            sb.Append(tcTable());
            return sb.ToString();
        }

        /// <summary>
        /// A whole page: title, heading, the given body and the generated-on note.
        /// </summary>
        public static StringBuilder CreateHTML(string title, string caption, string body)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(DocType401());
            sb.Append(toHTML());
            // The page has no script, and its style is the default CCSStyle.
            sb.Append(Header(title, CCSStyle, string.Empty));
            sb.Append(toBody());
            sb.Append(th1(caption));
            sb.Append(body);
            // The note shows today's long date in the current culture, followed by a full stop, in
            // class Poznamka, which CCSStyle prints smaller.
            sb.Append(tp(string.Format(UtilsText.rsGenerateHTML, DateTime.Now.ToLongDateString()) + ".", "Poznamka"));
            sb.Append(tcBody());
            sb.Append(tcHTML());
            // The builder itself is returned, not a string.
            return sb;
        }

        /// <summary>
        /// Per controller: its modules (address, type, name) and its user events (code,
        /// description).
        /// </summary>
        public static string CreateModuleUdalostiHtml(IDControllerCollection controllers)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IDController controller in controllers)
            {
                // The hardware address goes in unencoded; only the controller name is encoded.
                sb.Append(th2(UtilsText.rsModul + " " + controller.HWAddress + " - " + Encode(controller.Name)));
                sb.Append(toTable());
                sb.Append(toTR() + tableHeaderCell(UtilsText.rsHW) + tableHeaderCell(UtilsText.rsType) + tableHeaderCell(UtilsText.rsName) + tcTR());
                foreach (IDModuleDefinition module in controller.Modules)
                {
                    // The module type text comes from CZTextTool.ModuleTypeNames applied to the
                    // module's flags; only the module text is encoded.
                    sb.Append(toTR() + tableCell(module.HWAddress) + tableCell(CZTextTool.ModuleTypeNames(module.Flags))
                        + tableCell(Encode(module.Text)) + tcTR());
                }
                sb.Append(tcTable());
                // The events paragraph and table are written only when the controller has at least
                // one user event.
                if (controller.UserEvents.Count > 0)
                {
                    // An empty class gives a plain paragraph.
                    sb.Append(tp(UtilsText.rsEventAlertModule, string.Empty));
                    sb.Append(toTable());
                    sb.Append(toTR() + tableHeaderCell(UtilsText.rsCode) + tableHeaderCell(UtilsText.rsDescription) + tcTR());
                    foreach (IDUserEvent userEvent in controller.UserEvents)
                    {
                        sb.Append(toTR() + tableCell(userEvent.Code) + tableCell(Encode(userEvent.Description)) + tcTR());
                    }
                    sb.Append(tcTable());
                }
            }
            return sb.ToString();
        }
    }
}

/*
 * Assembles a whole SpreadsheetML workbook in memory and writes it to disk as UTF-8 XML. Save
 * writes the XML header and namespaces, then the document properties, then every registered style,
 * then each worksheet in list order, rendering each part through its own ToString. The file is
 * then read back and its UTF-8 byte-order mark removed. Every style id a cell uses must be in
 * Styles, because Save writes only what that list holds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace RALLARIO.Winform.Utils
{
    public class WorkBook
    {
        #region Private Fields

        private DocumentProperties _properties = new DocumentProperties();
        private List<WorkSheet> _workSheets = new List<WorkSheet>();
        private List<Style> _styles = new List<Style>();
        private object _tag = null;

        #endregion Private Fields

        #region Public Constructors

        public WorkBook()
        {
            // Unstyled DateTime cells write the id GeneralDateLiteral, so this style is registered
            // up front to give them a date format.
            Style generalDateStyle = new Style("GeneralDateLiteral");
            generalDateStyle.NumberFormat = Style.NumberFormats.GeneralDate;
            _styles.Add(generalDateStyle);
        }

        #endregion Public Constructors

        #region Public Properties

        public DocumentProperties Properties
        {
            get { return _properties; }
        }

        public List<WorkSheet> WorkSheets
        {
            get { return _workSheets; }
        }

        public WorkSheet this[string index]
        {
            get
            {
                // This is a linear search by name that returns the first sheet whose name compares
                // equal. With duplicate names, later sheets cannot be reached here, and an unknown
                // name yields null. String.Compare with no options is culture-sensitive and
                // case-sensitive.
                foreach (WorkSheet workSheet in _workSheets)
                    if (String.Compare(workSheet.Name, index) == 0)
                        return workSheet;
                return null;
            }
        }

        public List<Style> Styles
        {
            get { return _styles; }
        }

        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }

        #endregion Public Properties

        #region Public Functions

        public static void RemoveUTF8Signature(string path)
        {
            // The whole file is read into memory so it can be rewritten from the same buffer.
            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            byte[] data = new byte[fs.Length];
            fs.Read(data, 0, data.Length);
            fs.Close();

            // Only files of at least three bytes that start with EF BB BF are rewritten.
            // FileMode.Create truncates the file, and the bytes after the mark are written back
            // unchanged.
            if (data.Length > 2)
            {
                if ((data[0] == 0xEF) && (data[1] == 0xBB) && (data[2] == 0xBF))
                {
                    fs = new FileStream(path, FileMode.Create, FileAccess.Write);
                    fs.Write(data, 3, data.Length - 3);
                    fs.Close();
                }
            }
        }

        #endregion Public Functions

        public void Save(string path)
        {
            StringBuilder excelAsXml = new StringBuilder();
            excelAsXml.Append("<?xml version=\"1.0\"?>\r\n");
            excelAsXml.Append("<?mso-application progid=\"Excel.Sheet\"?>\r\n");
            excelAsXml.Append("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\"\r\n");
            excelAsXml.Append("xmlns:o=\"urn:schemas-microsoft-com:office:office\"\r\n");
            excelAsXml.Append("xmlns:x=\"urn:schemas-microsoft-com:office:excel\"\r\n");
            excelAsXml.Append("xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"\r\n");
            excelAsXml.Append("xmlns:html=\"http://www.w3.org/TR/REC-html40\">\r\n");
            // Properties, sheet names and cell text escape XML markup characters themselves; style
            // ids are written as they are.
            excelAsXml.Append(String.Format("{0}\r\n", _properties.ToString()));
            excelAsXml.Append("<Styles>\r\n");

            foreach (Style style in _styles)
                excelAsXml.Append(String.Format("{0}\r\n", style.ToString()));
            excelAsXml.Append("</Styles>\r\n");

            foreach (WorkSheet workSheet in _workSheets)
                excelAsXml.Append(String.Format("{0}\r\n", workSheet.ToString()));

            excelAsXml.Append("</Workbook>\r\n");

            // Encoding.UTF8 writes a byte-order mark, which the call below removes, so the saved
            // file starts directly with the XML declaration.
            StreamWriter excelFile = new StreamWriter(path, false, Encoding.UTF8);
            excelFile.Write(excelAsXml);
            excelFile.Close();

            RemoveUTF8Signature(path);
        }
    }
}

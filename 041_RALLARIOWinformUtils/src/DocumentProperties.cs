/*
 * Collects workbook metadata and renders it as the DocumentProperties block that WorkBook.Save
 * writes near the top of the file. Author and last author default to the current Windows user
 * name, and the creation time defaults to the moment of construction. The company is read from the
 * operating system through a WMI query in the constructor. WorkBook creates one of these in a
 * field initializer, so that query runs for every new WorkBook.
 */
using System;
using System.Management;

namespace RALLARIO.Winform.Utils
{
    public class DocumentProperties
    {
        #region Private Fields

        private string _lastAuthor = Environment.UserName;
        private string _author = Environment.UserName;
        /// <summary>
        /// This is captured in local time when the object is built, not when the workbook is saved.
        /// </summary>
        private DateTime _created = DateTime.Now;
        private string _company = string.Empty;
        private object _tag = null;

        #endregion Private Fields

        #region Public Constructors

        public DocumentProperties()
        {
            // Win32_OperatingSystem is queried for its Organization value. If several instances
            // report one, the last non-null value wins; if none does, the company stays empty.
            ManagementClass mc = new ManagementClass("Win32_OperatingSystem");
            foreach (ManagementObject mo in mc.GetInstances())
                if (mo != null)
                    if (mo["Organization"] != null)
                        _company = mo["Organization"].ToString();
        }

        #endregion Public Constructors

        #region Public Properties

        public string LastAuthor
        {
            get { return _lastAuthor; }
            set { _lastAuthor = value; }
        }

        public string Author
        {
            get { return _author; }
            set { _author = value; }
        }

        public DateTime Created
        {
            get { return _created; }
            set { _created = value; }
        }

        public string Company
        {
            get { return _company; }
            set { _company = value; }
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

        public override string ToString()
        {
            return String.Format("<DocumentProperties xmlns=\"urn:schemas-microsoft-com:office:office\">\r\n" +
                                 "<Author>{0}</Author>\r\n" +
                                 "<LastAuthor>{1}</LastAuthor>\r\n" +
                                 "<Created>{2}</Created>\r\n" +
                                 "<Company>{3}</Company>\r\n" +
                                 "</DocumentProperties>",
                                 System.Security.SecurityElement.Escape(_author),
                                 System.Security.SecurityElement.Escape(_lastAuthor),
                                 _created.ToString("yyyy-MM-ddTHH:mm:ss"),
                                 System.Security.SecurityElement.Escape(_company));
        }

        #endregion Public Functions
    }
}

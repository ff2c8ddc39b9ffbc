using System.Data.SqlClient;
using VallaFen.Core;
using System.Windows;
using VallaFen.Core.OvladaniSystemu;
using VallaFen.Utils;
using RALLARIO.Winform.Translations;

namespace VallaFen.Database
{
	public partial class IDDatabase : VallaFen.Utils.ITranslatable
	{
		private int _version = 0;
		private string _connectionString;
		/// <summary>
		/// Static, so every IDDatabase instance writes to the same log, and it may be null; each
		/// use is guarded.
		/// </summary>
		private static RALLARIO.LogFile.LogFile _logFile;

        /// <summary>
        /// Logged in IDPerson
        /// </summary>
		public IDPerson LoggedInUser { get; set; }

		public static RALLARIO.LogFile.LogFile LogFile
		{
			get
			{
				return _logFile;
			}
		}

        /// <summary>
        /// Each access returns a new, unopened connection that the caller owns and must dispose.
        /// </summary>
        public SqlConnection Connection
        {
            get
            {
                return new SqlConnection(_connectionString);
            }
        }

    }
}

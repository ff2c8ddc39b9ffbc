using System;
using System.Data.SqlClient;
using System.Reflection;
using VallaFen.Core;
using VallaFen.Utils;
using RALLARIO.LogFile;

namespace VallaFen.Database
{
    public partial class IDDatabase : ITranslatable
    {
        /// <summary>
        /// Returns the fixed database version number 87.
        /// </summary>
        public static int MAXDBVERSION()
        {
            return 87;
        }

        public event EventHandler LoggedInUserChanged;

        public IDPerson LoggedInUser {
            get
            {
                return _loggedInUser;
            }
            set
            {
                // The event fires only when a different object reference is assigned. Assigning
                // the same instance again does nothing.
                if (_loggedInUser != value)
                {
                    _loggedInUser = value;
                    if (LoggedInUserChanged != null) LoggedInUserChanged.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Soubor protokolu
        /// </summary>
        public static LogFile LogFile
        {
            get
            {
                return _logFile;
            }
        }

        /// <summary>
        /// Počet archivačních souborů protokolu, které se ponechají
        /// </summary>
        private int _keepLogFiles = 10;
        /// <summary>
        /// Úložní SQL connection, tato property slouží jako jakési zobecnění protože
        /// SQL Server zřejmě nepodporuje více kontextů v rámci jedné připojení - context object
        /// je datová struktura, která nese specifické informace pro konkrétní kontext uživatele
        /// 
        /// Toto není opravdu optimální řešení, ale jiné řešení by bylo extrémně složité, takže toto
        /// řešení je pragmatické a poměrně bezpečné
        /// </summary>
        private SqlConnection _connection = new SqlConnection();

        private string _serverVersion = String.Empty;
        private DateTime _lastDatabaseBackup = DateTime.MinValue;
        private string _connectionString = String.Empty;

        #region Functions

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="enableLogin"></param>
        public IDDatabase(string connectionString, bool enableLogin)
        {
            _connectionString = connectionString;
            _connection.ConnectionString = connectionString;

            try
            {
                // The static log file is created only once, by the first instance constructed with
                // enableLogin. Later instances reuse it whatever they pass. Only _keepLogFiles
                // archive files are kept.
                if (_logFile == null & enableLogin)
                {
                    _logFile = new LogFile(Assembly.GetExecutingAssembly().GetName().Name, String.Empty);
                    _logFile.DeleteFiles = _keepLogFiles;
                    _logFile.Add(new LogItem(EventLevel.Verbose, this, "Constructor"));
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Database info

        /// <summary>
        /// Verze databáze
        /// </summary>
        public int Version
        {
            get
            {
                return _version;
            }
        }

        /// <summary>
        /// Last Server supported Database Version
        /// </summary>
        public int ServerSupportedDatabaseVersion
        {
            get
            {
                return _serverSupportedDatabaseVersion;
            }
        }

        /// <summary>
        /// Verze serveru
        /// </summary>
        public string ServerVersion
        {
            get
            {
                if (_serverVersion == string.Empty)
                {
                    return "N/A";
                }
                else
                {
                    return _serverVersion;
                }
            }
        }

        /// <summary>
        /// Vrací verzi serveru univerzální DateTime (naivní/UTC) jako string ve formátu yyyy-MM-dd HH:mm:ss
        /// </summary>
        public string APSServerVersionDateTimeString
        {
            // Decodes the last two parts of a four-part version string. The third part is days
            // after 2000-01-01, and the fourth is a count of two-second steps. "1.0.100.3600"
            // becomes 2000-04-10 02:00:00. The result is "N/A" if there are not exactly four parts
            // or either part is not an integer.
            get
            {
                DateTime result = new DateTime(2000, 1, 1);
                string[] verParts = _serverVersion.Split('.');
                if (verParts.Length == 4)
                {
                    int verPart = 0;
                    if (int.TryParse(verParts[2], out verPart))
                    {
                        result = result.AddDays(verPart);
                    }
                    else
                    {
                        return "N/A";
                    }

                    if (int.TryParse(verParts[3], out verPart))
                    {
                        result = result.AddSeconds(verPart * 2);
                    }
                    else
                    {
                        return "N/A";
                    }

                }
                else
                {
                    return "N/A";
                }

                return result.ToString(@"yyyy-MM-dd HH:mm:ss");

            }
        }

        /// <summary>
        /// Maximální vzdálenost zálohy od aktuálního času v minutách. 
        /// Tj. zpráva o probíhající záloze povolena pokud čas poslední provedené zálohy není větší než tomuto nastavení.
        /// Zpráva je tedy čistě informativní. Fakt, že se nezobrazila neznamená, že se předešlá záloha nepovedla. 
        /// </summary>
        public int MaxDBBackupInterval
        {
            get
            {
                return _maxDBBackupInterval;
            }
        }

        public DateTime LastDatabaseBackup
        {
            get
            {
                return _lastDatabaseBackup;
            }
        }

        /// <summary>
        /// major version of the SQL Server instance to which the administrator is connected
        /// </summary>
        public int SqlServerMajorVersion
        {
            get
            {
                return _sqlServerMajorVersion;
            }
        }

        /// <summary>
        /// minor version of the SQL Server instance to which the administrator is connected
        /// </summary>
        public int SqlServerMinorVersion
        {
            get
            {
                return _sqlServerMinorVersion;
            }
        }

        /// <summary>
        /// PasswordsHashed
        /// </summary>
        public Boolean PasswordsHashed
        {
            get
            {
                try
                {
                    return (int)ReadPromennaValue("PasswordsHashed", 0) == 1;
                }
                catch
                {
                    throw;
                }
            }

            // Hashing is one-way. Setting false throws once the stored flag is already 1, while
            // setting true is always written.
            set
            {
                if (!(value) && PasswordsHashed) { throw new Exception(rsPasswordsCannotBeUnhashed); }

                try
                {
                    SavePromennaValue("PasswordsHashed", value ? 1 : 0);
                }
                catch
                {
                    throw;
                }
            }
        }
        #endregion
    }
}

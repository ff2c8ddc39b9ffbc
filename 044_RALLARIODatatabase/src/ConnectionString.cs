using System;
using System.Data.SqlClient;

namespace RALLARIO.Datatabase
{
    /// <summary>
    /// A SQL Server connection string by its parts. An empty UserId means Windows sign-in.
    /// </summary>
    public class ConnectionString
    {
        public enum AuthTypes { Windows, SqlServer }

        /// <summary>
        /// A new instance signs in with Windows until a UserId or AuthType changes it.
        /// </summary>
        private SqlConnectionStringBuilder _builder = new SqlConnectionStringBuilder() { IntegratedSecurity = true };

        public string ServerName
        {
            get => _builder.DataSource;
            // The builder does not take null, so null is stored as an empty string.
            set => _builder.DataSource = value ?? string.Empty;
        }

        public string UserId
        {
            get => _builder.UserID;
            set
            {
                _builder.UserID = value ?? string.Empty;
                // Setting UserId overrides any earlier AuthType. An empty or null id gives
                // Windows, so set AuthType after UserId to force it.
                AuthType = _builder.UserID == string.Empty ? AuthTypes.Windows : AuthTypes.SqlServer;
            }
        }

        public string Password
        {
            get => _builder.Password;
            set => _builder.Password = value ?? string.Empty;
        }

        public string DatabaseName
        {
            get => _builder.InitialCatalog;
            set => _builder.InitialCatalog = value ?? string.Empty;
        }

        public AuthTypes AuthType
        {
            get => _builder.IntegratedSecurity ? AuthTypes.Windows : AuthTypes.SqlServer;
            set
            {
                if (value == AuthTypes.Windows)
                    _builder.IntegratedSecurity = true;
                else
                    _builder.Remove("Integrated Security");
            }
        }

        public override string ToString()
        {
            return _builder.ConnectionString;
        }

        /// <summary>
        /// cs is never null. On false it is a fresh default instance.
        /// </summary>
        public static bool TryParse(string s, out ConnectionString cs)
        {
            cs = new ConnectionString();
            return cs.Parse(s);
        }

        protected bool Parse(string s)
        {
            try
            {
                // The builder is only replaced on success, and AuthType then follows the parsed
                // Integrated Security.
                _builder = new SqlConnectionStringBuilder(s);
                return true;
            }
            catch (ArgumentException)
            {
                return false;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}

namespace SelriVex.GT.Database
{
    /// <summary>
    /// Facts about the database the GTDatabase works on.
    /// </summary>
    public class DataSourceInformation
    {
        public DataSourceInformation(int databaseVersion)
        {
            DatabaseVersion = databaseVersion;
        }

        /// <summary>
        /// Schema version (Promenne 'Verze').
        /// </summary>
        public int DatabaseVersion { get; }
    }
}

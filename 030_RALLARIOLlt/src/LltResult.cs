namespace RALLARIO.Llt
{
    /// <summary>
    /// Structure holding the result flags of LLT processing.
    /// </summary>
    public class LltResult
    {
        /// <summary>
        /// These fields are assigned only in the constructor and exposed only through getters, so a
        /// result cannot change after it is created.
        /// </summary>
        private bool _dbVersionSufficient;
        private bool _apsServerVersionSufficient;
        private bool _licensesSufficient;

        /// <summary>
        /// Gets a value indicating whether DB version specified in license is sufficient.
        /// </summary>
        /// <value>
        ///   <c>true</c> if DB version is sufficent; otherwise, <c>false</c>.
        /// </value>
        public bool DBVersionSufficient
        {
            get { return _dbVersionSufficient; }
        }

        /// <summary>
        /// Gets a value indicating whether APS Server version specified in license is sufficient.
        /// </summary>
        /// <value>
        ///   <c>true</c> if APS Server version specified in license is sufficient; otherwise, <c>false</c>.
        /// </value>
        public bool APSServerVersionSufficient
        {
            get { return _apsServerVersionSufficient; }
        }

        /// <summary>
        /// Gets a value indicating whether the licenses of required analytical functions are present and sufficient.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the analytical functions are licensed; otherwise, <c>false</c>.
        /// </value>
        public bool LicensesSufficient
        {
            get { return _licensesSufficient; }
        }

        /// <summary>
        /// Creates an instance of the LltResult class.
        /// </summary>
        /// <param name="dbVersionSufficient">if set to <c>true</c>, eg. the current DB version is sufficient.</param>
        /// <param name="apsServerVersionSufficient">if set to <c>true</c>, the APS Server corresponds to the requirement.</param>
        /// <param name="licensesSufficient">if set to <c>true</c>, the licenses cover requirements.</param>
        public LltResult(bool dbVersionSufficient, bool apsServerVersionSufficient, bool licensesSufficient)
        {
            // The three parameters are all bool and are stored by position. Callers passing them
            // in a different order still compile, but the flags then land in the wrong properties,
            // so check the argument order at every call site.
            _dbVersionSufficient = dbVersionSufficient;
            _apsServerVersionSufficient = apsServerVersionSufficient;
            _licensesSufficient = licensesSufficient;
        }
    }
}

namespace SystemInfo
{
    /// <summary>
    /// Operating system facts asked by SetIPAddress.
    /// </summary>
    public static class SystemInfo
    {
        /// <summary>
        /// Windows Vista (NT 6.0) or later, where arp gives way to netsh; false on other systems.
        /// </summary>
        public static bool IsVistaOrLater
        {
            get
            {
                System.OperatingSystem os = System.Environment.OSVersion;
                return os.Platform == System.PlatformID.Win32NT && os.Version.Major >= 6;
            }
        }
    }
}

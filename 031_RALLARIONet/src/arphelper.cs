/*
 * Reads and changes the Windows ARP (IPv4 neighbor) cache by running the arp or netsh command-line
 * tools as hidden child processes and turning their text output into ARPEntry objects. Each
 * command method clears the shared _output buffer under _outputLock, starts the process with
 * redirected standard output, lets an OutputDataReceived handler append every line, and waits for
 * exit. The listing methods then split _output into lines and keep those that ARPEntry.TryParse
 * accepts. ARPHelper2 overrides deletion, static entries and the full listing to use netsh
 * interface ipv4, but inherits the per-interface listing, which still runs arp.
 */
namespace RALLARIO.Net
{


    /// <summary>
    /// ARP-Eintrag
    /// </summary>
    public class ARPEntry
    {
        /// <summary>
        /// Shared default instance with IPAddress.None and MACAddress.None; the listing methods use
        /// it only as an initial value, because TryParse always replaces it with a fresh entry.
        /// </summary>
        public static ARPEntry None = new ARPEntry();

        public System.Net.IPAddress Ip
        {
            get
            {
                return this._ip;
            }
            set
            {
                this._ip = value;
            }
        }

        /// <summary>
        /// IP-Adresse der Netzwerkschnittestelle
        /// </summary>
        public System.Net.IPAddress NetworkInterface
        {
            get
            {
                return this._networkInterface;
            }
            set
            {
                this._networkInterface = value;
            }
        }

        public MACAddress Mac
        {
            get
            {
                return this._mac;
            }
            set
            {
                this._mac = value;

            }
        }

        /// <summary>
        /// The fields start as IPAddress.None and MACAddress.None rather than null, so ToString and
        /// comparisons work on a default entry.
        /// </summary>
        private System.Net.IPAddress _ip = System.Net.IPAddress.None;

        /// <summary>
        /// Set only by ARPGetNetworkInterfaceEntries; entries from every other path keep
        /// IPAddress.None here.
        /// </summary>
        private System.Net.IPAddress _networkInterface = System.Net.IPAddress.None;

        private MACAddress _mac = MACAddress.None;

        #region CONSTRUCTOR

        public ARPEntry()
        {

        }

        /// <summary>
        /// Leaves NetworkInterface at IPAddress.None.
        /// </summary>
        public ARPEntry(System.Net.IPAddress ip, MACAddress mac) : this()
        {
            _ip = ip;
            _mac = mac;
        }

        #endregion
        /// <summary>
        /// "10.215.16.200             00-80-9f-d1-62-19"
        /// </summary>
        /// <param name="value"></param>
        /// <param name="entry"></param>
        /// <returns></returns>
        public static bool TryParse(string value, out ARPEntry entry)
        {
            // A new entry is assigned before any check, so on failure the caller still gets a
            // non-null entry holding the defaults.
            entry = new ARPEntry();

            var split = value.Split(" ".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

            // Exactly three tokens are required: IP, MAC, and a third column that is ignored. A
            // line with more or fewer tokens, such as a column header, returns false.
            if (split.Length == 3)
            {
                System.Net.IPAddress ipAddres = System.Net.IPAddress.None;
                MACAddress mac = MACAddress.None;
                // The IP is checked first, then the MAC, which must be dash-separated. If either
                // fails, the method returns false and entry keeps its defaults.
                if (System.Net.IPAddress.TryParse(split[0], out ipAddres))
                    if (MACAddress.TryParse(split[1], out mac))
                    {
                        entry.Ip = ipAddres;
                        entry.Mac = mac;
                        return true;
                    }
            }

            return false;
        }

        public override string ToString()
        {
            // Prints the IP and the MAC separated by one space; the MAC appears in the uppercase
            // dash form from MACAddress.ToString. The interface address is not included.
            return string.Format("{0} {1}", _ip.ToString(), _mac.ToString());
        }
    }

    /// <summary>
    /// Klasse zum verwalten von ARP-Einträgen eines Windows-Systems
    /// </summary>
    public class ARPHelper
    {

        /// <summary>
        /// Compares the textual form with one fixed IPv4 address, so only that exact string returns
        /// true.
        /// </summary>
        public static bool IsKnownServiceInterface(System.Net.IPAddress address)
        {
            if (address.ToString() == "224.0.0.252")
                return true;
            else return false;
        }

        /// <summary>
        /// Holds the captured standard output of the most recent command, one line per CRLF. It is
        /// cleared at the start of each command and appended to by the output handler.
        /// </summary>
        protected string _output = string.Empty;

        /// <summary>
        /// Guards _output while a command runs.
        /// </summary>
        protected readonly object _outputLock = new object();

        /// <summary>
        /// ARPDelete
        /// </summary>
        /// <returns>Exitcode 0 oder -1</returns>
        public virtual int ARPDelete()
        {
            // Stays -1 only until the process exits; an exception from Start is rethrown rather
            // than turned into a -1 result.
            int exitCode = -1;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "arp";
            process.StartInfo.Arguments = "-d";
            try
            {
                // Holding the lock for the whole run keeps a second call on the same instance from
                // clearing or reading _output before the first command has finished.
                lock (_outputLock)
                {
                    _output = string.Empty;

                    // Redirecting standard output requires UseShellExecute to be false.
                    // CreateNoWindow and Hidden keep a console window from appearing.
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    process.StartInfo.RedirectStandardOutput = true;
                    // The handler must be attached before Start and BeginOutputReadLine called
                    // after it, because Process only allows asynchronous reading on a started
                    // process.
                    process.OutputDataReceived += process_OutputDataReceived;
                    process.Start();
                    process.BeginOutputReadLine();
                    // The parameterless WaitForExit also waits for the asynchronous output stream
                    // to reach its end, so _output is complete once this returns.
                    process.WaitForExit();
                    exitCode = process.ExitCode;

                    process.Dispose();
                }
            }
            catch
            {
                throw;
            }

            return exitCode;
        }

        public virtual int ARPStatic(System.Net.IPAddress ipAddress, MACAddress macAddress)
        {
            int exitCode = -1;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "arp";
            process.StartInfo.Arguments = string.Format("-s {0} {1}", ipAddress.ToString(), macAddress.ToString());
            try
            {
                lock (_outputLock)
                {
                    _output = string.Empty;

                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.OutputDataReceived += process_OutputDataReceived;
                    process.Start();
                    process.BeginOutputReadLine();
                    process.WaitForExit();
                    exitCode = process.ExitCode;

                    process.Dispose();
                }
            }
            catch
            {
                throw;
            }

            return exitCode;
        }

        /// <summary>
        /// arp -a
        /// </summary>
        /// <param name="entries">List of Entries parsed from the arp output</param>
        /// <returns>Exit code -1, of 0</returns>
        public virtual int ARPGetAllEntries(out System.Collections.Generic.List<ARPEntry> entries)
        {
            int exitCode = -1;
            // The list is created before the process runs, so it is empty rather than null when no
            // line parses.
            entries = new System.Collections.Generic.List<ARPEntry>();
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "arp";
            process.StartInfo.Arguments = "-a";
            try
            {
                lock (_outputLock)
                {
                    _output = string.Empty;

                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.OutputDataReceived += process_OutputDataReceived;
                    process.Start();
                    process.BeginOutputReadLine();
                    process.WaitForExit();
                    exitCode = process.ExitCode;

                    process.Dispose();

                    // Splitting on both '\r' and '\n' with RemoveEmptyEntries drops the empty
                    // pieces between the CRLF pairs the handler appends.
                    var lines = _output.Split("\r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (var line in lines)
                    {
                        ARPEntry entry = ARPEntry.None;
                        // Lines that are not three-column IP/MAC rows, such as interface headers,
                        // are skipped silently.
                        if (ARPEntry.TryParse(line, out entry))
                            entries.Add(entry);
                    }
                }
            }
            catch
            {
                throw;
            }

            return exitCode;
        }


        /// <summary>
        /// arp -a -N 192.168.1.17
        /// </summary>
        /// <param name="entries">List of Entries parsed from the arp output</param>
        /// <returns>Exit code -1, of 0</returns>
        public virtual int ARPGetNetworkInterfaceEntries(System.Net.IPAddress interfaceAddress, out System.Collections.Generic.List<ARPEntry> entries)
        {
            int exitCode = -1;
            entries = new System.Collections.Generic.List<ARPEntry>();
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "arp";
            process.StartInfo.Arguments = string.Format("-a -N {0}", interfaceAddress.ToString());
            try
            {
                lock (_outputLock)
                {
                    _output = string.Empty;

                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.OutputDataReceived += process_OutputDataReceived;
                    process.Start();
                    process.BeginOutputReadLine();
                    process.WaitForExit();
                    exitCode = process.ExitCode;

                    process.Dispose();

                    var lines = _output.Split("\r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (var line in lines)
                    {
                        ARPEntry entry = ARPEntry.None;
                        if (ARPEntry.TryParse(line, out entry))
                        {
                            // Tags each parsed entry with the interface that was queried, since
                            // the parsed line itself carries no interface.
                            entry.NetworkInterface = interfaceAddress;
                            entries.Add(entry);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }

            return exitCode;
        }


        /// <summary>
        /// A null Data signals end of stream and is ignored. Every other line is appended with CRLF
        /// so the listing methods can split it again.
        /// </summary>
        private void process_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            if (e.Data != null)
                _output += e.Data + "\r\n";
        }

        /// <summary>
        /// Resolves the machine's own name through DNS and keeps only the InterNetwork (IPv4)
        /// addresses, in resolver order. Resolution errors propagate to the caller.
        /// </summary>
        public static System.Collections.Generic.List<System.Net.IPAddress> GetIPV4NetworkInterfaces()
        {
            System.Net.IPAddress[] addressList = null;
            try
            {
                System.Net.IPHostEntry host;
                host = System.Net.Dns.GetHostEntry(System.Environment.MachineName);
                addressList = host.AddressList;
            }
            catch
            {
                throw;
            }

            System.Collections.Generic.List<System.Net.IPAddress> ipv4Networks = new System.Collections.Generic.List<System.Net.IPAddress>();

            // A host with only IPv6 addresses yields an empty list.
            for (int i = 0; i < addressList.Length; i++)
                if (addressList[i].AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    ipv4Networks.Add(addressList[i]);

            return ipv4Networks;
        }
    }

    /// <summary>
    /// Holds private declarations of IP Helper API functions from Iphlpapi.dll for adapter
    /// information and ARP table changes.
    /// </summary>
    public class IPHelper
    {
        /// <summary>
        /// GetAdaptersInfo
        /// </summary>
        /// <param name="pAdapterInfo">IntPtr</param>
        /// <param name="pOutBufLen">ref int</param>
        /// <returns>uint</returns>
        [System.Runtime.InteropServices.DllImport("Iphlpapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern uint GetAdaptersInfo(System.IntPtr pAdapterInfo, ref int pOutBufLen);

        /// <summary>
        /// Defines the default adapters (starting pont) for all adapter info collection methods.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Iphlpapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern uint GetAdaptersAddresses(uint Family, uint flags, System.IntPtr Reserved, System.IntPtr PAdaptersAddresses, ref uint pOutBufLen);

        /// <summary>
        /// Defines the arp flush method.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Iphlpapi.dll", SetLastError = true)]
        private static extern int FlushIpNetTable(int dwIfIndex);

        // Delete an ARP cache entry
        [System.Runtime.InteropServices.DllImport("Iphlpapi.dll", SetLastError = true)]
        private static extern int DeleteIpNetEntry(System.IntPtr pArpEntry);

        // Modify an ARP cache entry
        [System.Runtime.InteropServices.DllImport("Iphlpapi.dll", SetLastError = true)]
        private static extern int SetIpNetEntry(System.IntPtr pArpEntry);

        // Create an ARP cache entry
        [System.Runtime.InteropServices.DllImport("Iphlpapi.dll", SetLastError = true)]
        private static extern int CreateIpNetEntry(System.IntPtr pArpEntry);

        // This function creates a proxy by adding the specified IP address and its associated physical address to the ARP table.
        // This enables the computer to respond to ARP requests from the specified host, replying with the physical address of the computer.
        // Note that that function accepts ip addressess in integer variables.  
        // See complimentary function DeleteProxyArpEntry.
        [System.Runtime.InteropServices.DllImport("Iphlpapi.dll", SetLastError = true)]
        private static extern int CreateProxyArpEntry(int dwAddress, int dwMask, int dwIfIndex);

        // This function deletes an existing proxied ARP address. 
        // See complimentary function CreateProxyArpEntry.
        [System.Runtime.InteropServices.DllImport("Iphlpapi.dll", SetLastError = true)]
        private static extern int DeleteProxyArpEntry(int dwAddress, int dwMask, int dwIfIndex);
    }


    /// <summary>
    /// Replaces arp with netsh interface ipv4 for deletion, static entries and the full listing.
    /// ARPGetNetworkInterfaceEntries is inherited, so it still runs arp.
    /// </summary>
    public class ARPHelper2 : ARPHelper
    {
        public override int ARPDelete()
        {
            int exitCode = -1;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "netsh";
            // Clears the IPv4 neighbor cache through netsh instead of arp -d.
            process.StartInfo.Arguments = "interface ipv4 delete neighbors";
            try
            {
                lock (_outputLock)
                {
                    _output = string.Empty;

                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    process.StartInfo.RedirectStandardOutput = true;
                    // Subscribes this class's own private handler, which writes the same protected
                    // _output buffer as the base handler.
                    process.OutputDataReceived += process_OutputDataReceived;
                    process.Start();
                    process.BeginOutputReadLine();
                    process.WaitForExit();
                    exitCode = process.ExitCode;

                    process.Dispose();
                }
            }
            catch
            {
                throw;
            }

            return exitCode;
        }

        public override int ARPStatic(System.Net.IPAddress ipAddress, MACAddress macAddress)
        {
            int exitCode = -1;

            // Selects only adapters that are Up and are Ethernet or Wireless80211; loopback,
            // tunnel and down adapters get no entry.
            System.Net.NetworkInformation.NetworkInterface[] adapters = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            System.Collections.Generic.List<System.Net.NetworkInformation.NetworkInterface> adaptersToUpdate = new System.Collections.Generic.List<System.Net.NetworkInformation.NetworkInterface>();
            foreach (System.Net.NetworkInformation.NetworkInterface adapter in adapters)
            {
                if (adapter.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up && (adapter.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211 || adapter.NetworkInterfaceType == System.Net.NetworkInformation.NetworkInterfaceType.Ethernet))
                    // netsh interface ipv4 add neighbors "Local Area Connection" 10.55.216.1 00-00-00-00-00-00
                    adaptersToUpdate.Add(adapter);
            }

            // Runs one netsh command per selected adapter and returns the last exit code. If no
            // adapter matches, no command runs and the result stays -1.
            foreach (System.Net.NetworkInformation.NetworkInterface adapter in adaptersToUpdate)
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = "netsh";
                process.StartInfo.Arguments = string.Format("interface ipv4 add neighbors \"{0}\" \"{1}\" \"{2}\"",
                    adapter.Name,
                    ipAddress.ToString(), macAddress.ToString());
                try
                {
                    lock (_outputLock)
                    {
                        _output = string.Empty;

                        process.StartInfo.UseShellExecute = false;
                        process.StartInfo.CreateNoWindow = true;
                        process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                        process.StartInfo.RedirectStandardOutput = true;
                        process.OutputDataReceived += process_OutputDataReceived;
                        process.Start();
                        process.BeginOutputReadLine();
                        process.WaitForExit();
                        exitCode = process.ExitCode;
                        // The first non-zero exit code ends the loop: with two adapters, if the
                        // first returns 1, the method returns 1 and the second adapter gets no
                        // entry.
                        if (exitCode != 0)
                            return exitCode;
                        process.Dispose();
                    }
                }
                catch
                {
                    throw;
                }
            }
            return exitCode;
        }

        public override int ARPGetAllEntries(out System.Collections.Generic.List<ARPEntry> entries)
        {
            int exitCode = -1;
            entries = new System.Collections.Generic.List<ARPEntry>();
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo.FileName = "netsh";
            // The neighbor listing goes through the same three-token parse, so only rows made of
            // exactly an IP, a dash-separated MAC and one more word are kept.
            process.StartInfo.Arguments = "interface ipv4 show neighbors";
            try
            {
                lock (_outputLock)
                {
                    _output = string.Empty;

                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.OutputDataReceived += process_OutputDataReceived;
                    process.Start();
                    process.BeginOutputReadLine();
                    process.WaitForExit();
                    exitCode = process.ExitCode;

                    process.Dispose();

                    var lines = _output.Split("\r\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (var line in lines)
                    {
                        ARPEntry entry = ARPEntry.None;
                        if (ARPEntry.TryParse(line, out entry))
                            entries.Add(entry);
                    }
                }
            }
            catch
            {
                throw;
            }

            return exitCode;
        }

        /// <summary>
        /// Same behavior as the base handler; needed here because the base handler is private and
        /// not visible to this class.
        /// </summary>
        private void process_OutputDataReceived(object sender, System.Diagnostics.DataReceivedEventArgs e)
        {
            if (e.Data != null)
                _output += e.Data + "\r\n";
        }
    }
}

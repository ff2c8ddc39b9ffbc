/*
 * Programs a device's IP address from this machine. Set pins the target IP to the device's MAC in
 * the local ARP table and makes a brief connection attempt on port 1. It then drives the device's
 * Telnet configuration menu on port 9999 one character at a time. TelnetClient events feed shared
 * fields, namely two connection flags and a locked receive buffer, which a 50 ms polling loop in
 * Set reads to advance Status and raise StatusChanged. Construct with the MAC, target IPv4 address
 * and menu password, then call Set; FindFreeAddresses and PingOne separately probe a subnet for
 * addresses that do not answer pings.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;

namespace RALLARIO.Net
{
    public class SetIPAddress
    {
        /// <summary>
        /// Raised synchronously from the Status setter on the thread running Set, and only when the
        /// value actually changes. Inside the menu loop this happens while _telnetReceiveBufferLock
        /// is held, so a handler that blocks also holds up received characters.
        /// </summary>
        public event System.EventHandler StatusChanged;
        /// <summary>
        /// Milliseconds Set waits for the port 1 attempt to report Connected or Disconnected before
        /// closing it and moving on regardless.
        /// </summary>
        private int _telnetAtPort1ConnectionTimeout = 2500;
        /// <summary>
        /// Milliseconds from opening port 9999 until the menu loop gives up. It covers the whole
        /// dialogue, not each prompt.
        /// </summary>
        private int _telnetAtPortConnection9999Timeout = 2500;
        private int _telnetConfigurationPort = 9999;
        /// <summary>
        /// Text received on port 9999 since the last clear. Some states clear it before waiting on
        /// a marker, so only text arriving after their own keystroke can match. It is read and
        /// written only under _telnetReceiveBufferLock.
        /// </summary>
        private string _telnetReceiveBuffer = string.Empty;
        private readonly object _telnetReceiveBufferLock = new object();
        /// <summary>
        /// Always exactly four characters. The constructor overwrites these defaults with the
        /// supplied password, padded or truncated.
        /// </summary>
        private char[] _configurationMenuPassword = new Char[] { '1', '2', '3', '4' };
        private List<List<char>> _ipAddressEntries = null;

        /// <summary>
        /// Outcome of Set. Each ARP value names the step that returned a nonzero error, and
        /// ARPNotModified means no ARP entry carried the target MAC afterwards. The Telnet values
        /// classify how the menu dialogue ended.
        /// </summary>
        public enum SetIPResult
        {
            None,
            ARPDeleteFailed,
            ARPStaticFailed,
            ARPGetEntriesFailed,
            ARPGetEntryNotFound,
            ARPNotModified,
            TelnetConfigurationFailed,
            TelnetConfigurationPasswordInvalid,
            Finished
        }

        /// <summary>
        /// Progress reported through Status. Password and octet states advance one character per
        /// loop tick. An _E state means the carriage return ending that octet has been sent and the
        /// loop is waiting for the next prompt.
        /// </summary>
        public enum SetIPStatus
        {
            Init,                   // 0
            ARPDelete,              // 1
            ARPStatic,              // 2
            ARPGet,                 // 3
            MACAddressAssigned,     // 4
            TempIPAddressAssigned,  // 5
            TelnetConnected,        // 6
            ConfigurationMenuEntered, // 7
            PasswordEntering_1,     // 8
            PasswordEntering_2,     // 9
            PasswordEntering_3,     // 10
            PasswordEntering_4,     // 11
            PasswordEntered,        // 12
            IPConfigurationMenuEntered, // 13
            IPEntering_1_1,         // 14
            IPEntering_1_2,         // 15
            IPEntering_1_3,         // 16
            IPEntering_1_E,         // 17
            IPEntering_2_1,         // 18
            IPEntering_2_2,         // 19
            IPEntering_2_3,         // 20
            IPEntering_2_E,         // 21
            IPEntering_3_1,         // 22
            IPEntering_3_2,         // 23
            IPEntering_3_3,         // 24
            IPEntering_3_E,         // 25
            IPEntering_4_1,         // 26
            IPEntering_4_2,         // 27
            IPEntering_4_3,         // 28
            IPEntering_4_E,         // 29
            TelnetConfigurationSaved    // 30
        }

        private IPAddress _ipAddress = IPAddress.None;
        private MACAddress _macAddress = MACAddress.None;

        private TelnetClient _client = null;
        /// <summary>
        /// Set by the TelnetClient event handlers and polled by Set. Set resets both before each
        /// Open, so a flag left from the port 1 attempt cannot end the port 9999 loop.
        /// </summary>
        private Boolean _clientConnected = false;
        private Boolean _clientDisconnected = false;

        private DateTime _lastStatusChange = DateTime.Now;

        /// <summary>
        /// The setter compares first, so assigning the current state is a no-op and raises nothing.
        /// </summary>
        public SetIPStatus Status { get { return _status; } private set { if (_status != value) { _status = value; if (StatusChanged != null) StatusChanged(this, EventArgs.Empty); } } }

        private SetIPStatus _status = SetIPStatus.Init;

        /// <summary>
        /// configurationPassword must not be null, since ToCharArray would throw. For example, "12"
        /// becomes '1','2','0','0' and "abcdef" keeps only 'a','b','c','d'.
        /// </summary>
        public SetIPAddress(MACAddress macAddress, IPAddress ipAddress, String configurationPassword)
        {
            _macAddress = macAddress;
            _ipAddress = ipAddress;

            char[] passwordArray = configurationPassword.ToCharArray();

            if (passwordArray.Length >= 4)
                for (Int32 i = 0; i < 4; i++)
                    _configurationMenuPassword[i] = passwordArray[i];
            else
            {
                // For shorter passwords, fill every position with '0' first, then overwrite the
                // leading positions with what was supplied.
                for (Int32 i = 0; i < 4; i++)
                    _configurationMenuPassword[i] = '0';

                for (Int32 i = 0; i < passwordArray.Length; i++)
                    _configurationMenuPassword[i] = passwordArray[i];
            }
        }

        /// <summary>
        /// Blocks the calling thread for the ARP calls plus up to about 2.5 s for the port 1
        /// attempt and up to about 2.5 s for the menu loop. It returns at the first failing ARP
        /// step without opening any Telnet connection.
        /// </summary>
        public SetIPResult Set()
        {
            // Assigned through the field, so this reset to Init raises no StatusChanged even if a
            // previous run left another state.
            _status = SetIPStatus.Init;

            // Construct list of IP Address entries
            _ipAddressEntries = new List<List<char>>();

            // Expects the dotted IPv4 text form. Anything splitting into fewer than four parts
            // makes ipArray[i] throw IndexOutOfRangeException.
            String[] ipArray = _ipAddress.ToString().Split(".".ToCharArray());

            for (Int32 i = 0; i < 4; i++)
            {
                List<char> ipAddressEntry = new List<char>();

                for (Int32 j = 0; j < ipArray[i].Length; j++)
                    ipAddressEntry.Add(ipArray[i][j]);

                _ipAddressEntries.Add(ipAddressEntry);
            }

            // Assign temporary address
            ARPHelper arpHelper = null;

            // The helper choice depends only on SystemInfo.IsVistaOrLater. Both are used through
            // the same ARPHelper calls below.
            if (SystemInfo.SystemInfo.IsVistaOrLater)
            {
                arpHelper = new ARPHelper2();
            }
            else
            {
                arpHelper = new ARPHelper();
            }

            int error = 0;

            error = arpHelper.ARPDelete();          // Remove old entries for the new IP

            if (error != 0)
                return SetIPResult.ARPDeleteFailed;

            // Each Status assignment comes after its step succeeded, so Status names the last ARP
            // step completed.
            Status = SetIPStatus.ARPDelete;

            // Adds a static ARP entry pairing the target IP with the device's MAC.
            error = arpHelper.ARPStatic(_ipAddress, _macAddress);

            if (error != 0)
                return SetIPResult.ARPStaticFailed;

            Status = SetIPStatus.ARPStatic;

            List<ARPEntry> arpEntries;

            error = arpHelper.ARPGetAllEntries(out arpEntries);     // Did it work?

            if (error != 0)
                return SetIPResult.ARPGetEntriesFailed;

            Status = SetIPStatus.ARPGet;

            Boolean found = false;

            // Only the MAC is compared, not the IP, so any entry carrying the target MAC counts as
            // success.
            foreach (ARPEntry arpEntry in arpEntries)
                if (arpEntry.Mac == _macAddress)
                {
                    found = true;
                    break;
                }

            if (!found)
                return SetIPResult.ARPNotModified;

            // Connect at port 1 wait for a disconnect from client

            _client = new TelnetClient();
            _client.Connected += new EventHandler(_client_Connected);
            _client.Disconnected += new EventHandler(_client_Disconnected);

            _clientConnected = false;
            _clientDisconnected = false;

            // The outcome of this attempt is not checked. After a connect, a disconnect or the
            // timeout, the client is closed and Status moves on to TempIPAddressAssigned.
            _client.Open(_ipAddress.ToString(), 1);        // Connect at port 1

            var timeout = DateTime.Now.AddMilliseconds(_telnetAtPort1ConnectionTimeout);

            while (!_clientConnected && !_clientDisconnected)
            {
                Thread.Sleep(50);

                if (DateTime.Now > timeout)
                {
                    break;
                }
            }

            // Handlers are detached before Close, so any event this client raises later can no
            // longer touch the flags reset below.
            _client.Connected -= _client_Connected;
            _client.Disconnected -= _client_Disconnected;
            _client.Close();
            _client = null;

            Status = SetIPStatus.TempIPAddressAssigned;

            // Connect at port AT 9999

            _client = new TelnetClient();
            _client.Connected += new EventHandler(_client_Connected);
            _client.Disconnected += new EventHandler(_client_Disconnected);
            // Only this connection subscribes to CharReceived, and all menu matching reads the
            // text gathered through it.
            _client.CharReceived += new TelnetClient.CharEventHandler(_client_CharReceived);

            _clientConnected = false;
            _clientDisconnected = false;
            _telnetReceiveBuffer = string.Empty;

            _client.Open(_ipAddress.ToString(), _telnetConfigurationPort);        // At Command Mode

            // timeout is reused and restarted here, so the 2.5 s budget counts from opening port
            // 9999.
            timeout = DateTime.Now.AddMilliseconds(_telnetAtPortConnection9999Timeout);

            // Polling state machine: each 50 ms tick takes the buffer lock, evaluates the current
            // Status once and sends at most one keystroke. It ends when the device disconnects or
            // the timeout passes. States without a marker check advance on the next tick without
            // waiting for an echo.
            while (!_clientDisconnected)
            {
                lock (_telnetReceiveBufferLock)
                switch (Status)
                {
                    case SetIPStatus.TempIPAddressAssigned:
                        // Clearing the buffer on a match means later markers are searched only in
                        // text received after this CRLF.
                        if (_telnetReceiveBuffer.IndexOf("Press ENTER for setup\r\n", 0, StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            _telnetReceiveBuffer = string.Empty;
                            Status = SetIPStatus.ConfigurationMenuEntered;
                            _client.SendCRLF();
                        }
                        break;
                    case SetIPStatus.ConfigurationMenuEntered:
                        // The buffer is not cleared here. The next marker check, in
                        // PasswordEntered, looks for different text.
                        if (_telnetReceiveBuffer.IndexOf("Enter password:", 0, StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            Status = SetIPStatus.PasswordEntering_1;
                            _client.SendChar(_configurationMenuPassword[0]);
                        }
                        break;
                    // The four password characters go out on four consecutive ticks, about 50 ms
                    // apart, followed by a CRLF. Nothing received is checked between them.
                    case SetIPStatus.PasswordEntering_1:
                        Status = SetIPStatus.PasswordEntering_2;
                        _client.SendChar(_configurationMenuPassword[1]);
                        break;
                    case SetIPStatus.PasswordEntering_2:
                        Status = SetIPStatus.PasswordEntering_3;
                        _client.SendChar(_configurationMenuPassword[2]);
                        break;
                    case SetIPStatus.PasswordEntering_3:
                        Status = SetIPStatus.PasswordEntering_4;
                        _client.SendChar(_configurationMenuPassword[3]);
                        break;
                    case SetIPStatus.PasswordEntering_4:
                        Status = SetIPStatus.PasswordEntered;
                        _client.SendCRLF();
                        break;
                    case SetIPStatus.PasswordEntered:
                        // Sends '1' once the main menu's last line is seen. If the device
                        // disconnects instead, the loop ends still in PasswordEntered, which the
                        // result check reports as an invalid password.
                        if (_telnetReceiveBuffer.IndexOf("9 Save & exit\r\n", 0, StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            _client.SendChar('1');
                            Status = SetIPStatus.IPConfigurationMenuEntered;
                        }
                        break;
                    case SetIPStatus.IPConfigurationMenuEntered:
                        // Each octet waits for a " :" prompt, then sends up to three digits on
                        // successive ticks followed by a CRLF. For octet 15: '1' is sent here and
                        // '5' in IPEntering_1_1; IPEntering_1_2 then finds Count 2, sends CRLF and
                        // moves to IPEntering_1_E.
                        if (_telnetReceiveBuffer.IndexOf(" :", 0, StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            _telnetReceiveBuffer = string.Empty;
                            // An empty octet list sends the CRLF at once. With the dotted form,
                            // every octet has at least one digit.
                            if (_ipAddressEntries[0].Count > 0)
                            {
                                Status = SetIPStatus.IPEntering_1_1;
                                _client.SendChar(_ipAddressEntries[0][0]);
                            }
                            else
                            {
                                Status = SetIPStatus.IPEntering_1_E;
                                _client.SendCRLF();
                            }
                        }
                        break;
                    case SetIPStatus.IPEntering_1_1:
                        if (_ipAddressEntries[0].Count > 1)
                        {
                            Status = SetIPStatus.IPEntering_1_2;
                            _client.SendChar(_ipAddressEntries[0][1]);
                        }
                        else
                        {
                            Status = SetIPStatus.IPEntering_1_E;
                            _client.SendCRLF();
                        }
                        break;
                    case SetIPStatus.IPEntering_1_2:
                        if (_ipAddressEntries[0].Count > 2)
                        {
                            Status = SetIPStatus.IPEntering_1_3;
                            _client.SendChar(_ipAddressEntries[0][2]);
                        }
                        else
                        {
                            Status = SetIPStatus.IPEntering_1_E;
                            _client.SendCRLF();
                        }
                        break;
                    // Three digits is the most an octet can have, so this state always closes the
                    // octet.
                    case SetIPStatus.IPEntering_1_3:
                        Status = SetIPStatus.IPEntering_1_E;
                        _client.SendCRLF();
                        break;
                    // Waits for the next prompt before starting octet 2. Clearing the buffer on a
                    // match keeps this same prompt text from satisfying the octet 3 check.
                    case SetIPStatus.IPEntering_1_E:
                        if (_telnetReceiveBuffer.IndexOf(" :", 0, StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            _telnetReceiveBuffer = string.Empty;
                            if (_ipAddressEntries[1].Count > 0)
                            {
                                Status = SetIPStatus.IPEntering_2_1;
                                _client.SendChar(_ipAddressEntries[1][0]);
                            }
                            else
                            {
                                Status = SetIPStatus.IPEntering_2_E;
                                _client.SendCRLF();
                            }
                        }
                        break;
                    case SetIPStatus.IPEntering_2_1:
                        if (_ipAddressEntries[1].Count > 1)
                        {
                            Status = SetIPStatus.IPEntering_2_2;
                            _client.SendChar(_ipAddressEntries[1][1]);
                        }
                        else
                        {
                            Status = SetIPStatus.IPEntering_2_E;
                            _client.SendCRLF();
                        }
                        break;
                    case SetIPStatus.IPEntering_2_2:
                        if (_ipAddressEntries[1].Count > 2)
                        {
                            Status = SetIPStatus.IPEntering_2_3;
                            _client.SendChar(_ipAddressEntries[1][2]);
                        }
                        else
                        {
                            Status = SetIPStatus.IPEntering_2_E;
                            _client.SendCRLF();
                        }
                        break;
                    case SetIPStatus.IPEntering_2_3:
                        Status = SetIPStatus.IPEntering_2_E;
                        _client.SendCRLF();
                        break;
                    // Same pattern as IPEntering_1_E, moving on to octet 3.
                    case SetIPStatus.IPEntering_2_E:
                        if (_telnetReceiveBuffer.IndexOf(" :", 0, StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            _telnetReceiveBuffer = string.Empty;
                            if (_ipAddressEntries[2].Count > 0)
                            {
                                Status = SetIPStatus.IPEntering_3_1;
                                _client.SendChar(_ipAddressEntries[2][0]);
                            }
                            else
                            {
                                Status = SetIPStatus.IPEntering_3_E;
                                _client.SendCRLF();
                            }
                        }
                        break;
                    case SetIPStatus.IPEntering_3_1:
                        if (_ipAddressEntries[2].Count > 1)
                        {
                            Status = SetIPStatus.IPEntering_3_2;
                            _client.SendChar(_ipAddressEntries[2][1]);
                        }
                        else
                        {
                            Status = SetIPStatus.IPEntering_3_E;
                            _client.SendCRLF();
                        }
                        break;
                    case SetIPStatus.IPEntering_3_2:
                        if (_ipAddressEntries[2].Count > 2)
                        {
                            Status = SetIPStatus.IPEntering_3_3;
                            _client.SendChar(_ipAddressEntries[2][2]);
                        }
                        else
                        {
                            Status = SetIPStatus.IPEntering_3_E;
                            _client.SendCRLF();
                        }
                        break;
                    case SetIPStatus.IPEntering_3_3:
                        Status = SetIPStatus.IPEntering_3_E;
                        _client.SendCRLF();
                        break;
                    // Same pattern, moving on to the fourth and last octet.
                    case SetIPStatus.IPEntering_3_E:
                        if (_telnetReceiveBuffer.IndexOf(" :", 0, StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            _telnetReceiveBuffer = string.Empty;
                            if (_ipAddressEntries[3].Count > 0)
                            {
                                Status = SetIPStatus.IPEntering_4_1;
                                _client.SendChar(_ipAddressEntries[3][0]);
                            }
                            else
                            {
                                Status = SetIPStatus.IPEntering_4_E;
                                _client.SendCRLF();
                            }
                        }
                        break;
                    case SetIPStatus.IPEntering_4_1:
                        if (_ipAddressEntries[3].Count > 1)
                        {
                            Status = SetIPStatus.IPEntering_4_2;
                            _client.SendChar(_ipAddressEntries[3][1]);
                        }
                        else
                        {
                            Status = SetIPStatus.IPEntering_4_E;
                            _client.SendCRLF();
                        }
                        break;
                    case SetIPStatus.IPEntering_4_2:
                        if (_ipAddressEntries[3].Count > 2)
                        {
                            Status = SetIPStatus.IPEntering_4_3;
                            _client.SendChar(_ipAddressEntries[3][2]);
                        }
                        else
                        {
                            Status = SetIPStatus.IPEntering_4_E;
                            _client.SendCRLF();
                        }
                        break;
                    case SetIPStatus.IPEntering_4_3:
                        // Cleared before the final CRLF, so on this path IPEntering_4_E only
                        // matches a menu line received after it.
                        _telnetReceiveBuffer = string.Empty;
                        Status = SetIPStatus.IPEntering_4_E;
                        _client.SendCRLF();
                        break;
                    case SetIPStatus.IPEntering_4_E:
                        // Marks TelnetConfigurationSaved before any reply to '9'. Finished is
                        // returned only if the device then disconnects while Status is still in
                        // this state.
                        if (_telnetReceiveBuffer.IndexOf("9 Save & exit\r\n", 0, StringComparison.OrdinalIgnoreCase) > -1)
                        {
                            Status = SetIPStatus.TelnetConfigurationSaved;
                            _client.SendChar('9');
                        }
                        break;
                }

                // Checked after the state step, so a keystroke can still be sent on the tick when
                // time runs out.
                if (DateTime.Now > timeout)
                    break;

                Thread.Sleep(50);

            }

            // Runs on every path that reached the Telnet stage, and its return value does not
            // affect the result.
            arpHelper.ARPDelete();

            // Did it work?

            if (_clientDisconnected)
            {
                // A disconnect right after the password was sent is reported as a rejected
                // password. A disconnect in TelnetConfigurationSaved is reported as success, and
                // one in any other state as failure.
                if (Status == SetIPStatus.PasswordEntered)
                    return SetIPResult.TelnetConfigurationPasswordInvalid;
                else if (Status == SetIPStatus.TelnetConfigurationSaved)
                {
                    return SetIPResult.Finished;
                }

                else
                {
                    return SetIPResult.TelnetConfigurationFailed;
                }
            }
            else if (_clientConnected)
            {
                // Reached only through the timeout, with no disconnect seen, so the client is
                // closed here. Whether it had connected or not, the result is the same.
                _client.Close();
                _client = null;
                return SetIPResult.TelnetConfigurationFailed;
            }
            else
            {
                _client.Close();
                _client = null;
                return SetIPResult.TelnetConfigurationFailed;
            }
        }

        /// <summary>
        /// Runs on whatever thread TelnetClient raises CharReceived on. The buffer grows until a
        /// state clears it.
        /// </summary>
        void _client_CharReceived(TelnetClient sender, char chr)
        {
            // A dedicated lock object is shared with the menu loop, so appends and clears do not
            // interleave.
            lock (_telnetReceiveBufferLock)
                _telnetReceiveBuffer += chr;
        }

        /// <summary>
        /// Only sets the flag. Set notices it at its next check, no more than about one 50 ms sleep
        /// later.
        /// </summary>
        void _client_Disconnected(object sender, EventArgs e)
        {
            _clientDisconnected = true;
        }

        void _client_Connected(object sender, EventArgs e)
        {
            _clientConnected = true;
        }

        public static List<IPAddress> FindFreeAddresses(IPAddress networkInterface, Int32 count)
        {
            var freeAddresses = new List<IPAddress>();

            Byte[] addressBytes = networkInterface.GetAddressBytes();
            Byte hostByte = addressBytes[3];

            // Each probe may take two 1500 ms pings, so a full scan of 252 addresses can take
            // about 756 s.
            for (Int32 i = 1; i < 254; i++)
            {
                if (i == hostByte)
                    continue;

                addressBytes[3] = (Byte)i;

                IPAddress address = new IPAddress(addressBytes);

                PingReply pingReply = PingOne(address);

                // An address is free when the ping times out. Any other status, including a reply,
                // gets one retry, and the address is free only if that retry times out.
                if (pingReply.Status == IPStatus.TimedOut)
                    freeAddresses.Add(address);
                else
                {
                    pingReply = PingOne(address);

                    if (pingReply.Status == IPStatus.TimedOut)
                        freeAddresses.Add(address);
                }

                if (freeAddresses.Count == count)
                    return freeAddresses;
            }

            return freeAddresses;
        }

        /// <summary>
        /// Synchronous ping with a 1500 ms timeout, a 32-byte zero payload, TTL 128 and the
        /// don't-fragment flag set. It blocks the caller until a reply arrives or the timeout
        /// passes.
        /// </summary>
        public static PingReply PingOne(IPAddress address)
        {
            PingOptions pingOptions = new PingOptions(128, true);
            Ping ping = new Ping();
            Byte[] buffer = new Byte[32];

            return ping.Send(address, 1500, buffer, pingOptions);
        }
    }
}

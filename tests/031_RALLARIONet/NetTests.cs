/*
 * Checks the parsing of ARP lines and MAC addresses, including whether a MAC lies in the
 * device-module range, and checks that TelnetClient removes Telnet commands from the received
 * stream while keeping the characters around them.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using RALLARIO.Net;
using Xunit;

namespace Enterprise.Tests.NetTests
{
    public class NetTests
    {
        [Fact]
        public void ArpLineOfADeviceModuleIsParsed()
        {
            // A line holds the IP, a dash-separated MAC in lower case and a type, and the parsed
            // MAC prints in upper case.
            Assert.True(ARPEntry.TryParse("10.215.16.200     00-50-c2-95-2a-01     dynamic", out var entry));
            Assert.Equal("10.215.16.200", entry.Ip.ToString());
            Assert.Equal("00-50-C2-95-2A-01", entry.Mac.ToString());
            Assert.True(MACAddress.IsTFMac(entry.Mac));
        }

        [Fact]
        public void MacOutsideTheModuleRangeOrMalformedIsRejected()
        {
            // This MAC parses but lies outside the module range.
            Assert.True(MACAddress.TryParse("00-50-C2-95-30-00", out var other));
            Assert.False(MACAddress.IsTFMac(other));
            // A colon-separated MAC and an ARP line with only five octets are both rejected.
            Assert.False(MACAddress.TryParse("00:50:C2:95:20:01", out _));
            Assert.False(ARPEntry.TryParse("10.215.16.200 00-50-C2-95-2A dynamic", out _));
        }

        [Fact]
        public void CharactersAroundTwoByteTelnetCommandsAreAllReceived()
        {
            // Port 0 lets the system pick a free port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            TelnetClient client = new TelnetClient();
            StringBuilder received = new StringBuilder();
            client.CharReceived += (sender, chr) => { lock (received) received.Append(chr); };
            try
            {
                client.Open("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
                using (Socket device = listener.AcceptSocket())
                {
                    // A go-ahead (IAC GA) between two characters, then an escaped data byte 255 (IAC IAC).
                    device.Send(new byte[] { (byte)'A', 255, 249, (byte)'B', 255, 255, (byte)'C' });
                    // Polls for up to 2 seconds (100 × 20 ms) until four characters have arrived.
                    for (int i = 0; i < 100 && received.Length < 4; i++)
                        Thread.Sleep(20);
                }
            }
            finally
            {
                client.Close();
                listener.Stop();
            }
            // IAC GA disappears, and IAC IAC yields a single character 0xFF between B and C.
            Assert.Equal("AB\u00ffC", received.ToString());
        }
    }
}

using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VallaFen.Komunikace;
using Xunit;

namespace Enterprise.Tests.VallaFenKomunikace
{
    public class KomunikaceTests
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        [Fact]
        public void SocketReportsConnectionInKomTextAndDeliversLines()
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            try
            {
                var socket = new APSClientSocket("127.0.0.1", port);
                string connected = null, disconnected = null, line = null;
                var gotLine = new ManualResetEvent(false);
                var gotConnected = new ManualResetEvent(false);
                socket.ServerConnected += (sender, message) => { connected = message; gotConnected.Set(); };
                socket.ServerDisconnected += (sender, message) => disconnected = message;
                socket.DataReceived += (sender, data) => { line = data; gotLine.Set(); };

                socket.Start();
                using (TcpClient peer = server.AcceptTcpClient())
                {
                    Assert.True(gotConnected.WaitOne(Wait));
                    Assert.Equal(string.Format(VallaFen.Utils.KomText.Manager.psConnect, "127.0.0.1", port), connected);
                    byte[] data = Encoding.ASCII.GetBytes("E 01 02\r\n");
                    peer.GetStream().Write(data, 0, data.Length);
                    Assert.True(gotLine.WaitOne(Wait));
                    Assert.Equal("E 01 02", line);
                    socket.Stop();
                }
                Assert.Equal(string.Format(VallaFen.Utils.KomText.Manager.psDisconnect, "127.0.0.1", port), disconnected);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void StatusBitsReadUnderTheNamesTheStatusControlsUse()
        {
            var supply = new PowerSupply(null, 1, "Zdroj");
            supply.Status = 0xC0 | 0x20 | 0x04;
            Assert.Equal(NetworkCommunicationStatus.OK, supply.CommunicationStatus);
            Assert.Equal(BatteryStatus.Normal, supply.BatteryStatus);
            Assert.Equal(DCOutputStatus.Disconnected, supply.DCOutput);

            supply.Status = 0x80 | 0x20 | 0x01 | 0x04 | 0x08;
            Assert.Equal(NetworkCommunicationStatus.Error, supply.CommunicationStatus);
            Assert.Equal(BatteryStatus.Low, supply.BatteryStatus);
            Assert.Equal(DCOutputStatus.Short, supply.DCOutput);

            supply.Status = 0x00;
            Assert.Equal(NetworkCommunicationStatus.NotInitialized, supply.CommunicationStatus);
            Assert.Equal(DCOutputStatus.Disable, supply.DCOutput);
        }
    }
}

/*
 * Drives APSClientSocket against a TcpListener on the loopback address and checks the connect and
 * disconnect messages. It also checks that CRLF-ended lines arrive without their terminator,
 * including an empty line. ManualResetEvents with the ten-second Wait let the test block until a
 * callback has fired instead of assuming it already has. The listener is stopped in finally even
 * when an assertion fails.
 */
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
            // Port 0 lets the system pick a free port, and the chosen port is read back from
            // LocalEndpoint.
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
                // AcceptTcpClient blocks until the socket started above connects.
                using (TcpClient peer = server.AcceptTcpClient())
                {
                    Assert.True(gotConnected.WaitOne(Wait));
                    // The expected message is KomText's psConnect pattern filled with host and
                    // port.
                    Assert.Equal(string.Format(VallaFen.Utils.KomText.Manager.psConnect, "127.0.0.1", port), connected);
                    byte[] data = Encoding.ASCII.GetBytes("E 01 02\r\n");
                    peer.GetStream().Write(data, 0, data.Length);
                    Assert.True(gotLine.WaitOne(Wait));
                    Assert.Equal("E 01 02", line);
                    socket.Stop();
                }
                // No wait precedes this check, so the disconnect message is expected to be set by
                // the time Stop has returned.
                Assert.Equal(string.Format(VallaFen.Utils.KomText.Manager.psDisconnect, "127.0.0.1", port), disconnected);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void EmptyLineDoesNotHoldBackTheLinesAfterIt()
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            try
            {
                var socket = new APSClientSocket("127.0.0.1", port);
                var lines = new System.Collections.Generic.List<string>();
                var gotLine = new ManualResetEvent(false);
                // Only a non-empty line sets the event. So the wait ends on the E line, and the
                // list then shows whether the empty line before it was delivered first.
                socket.DataReceived += (sender, data) => { lines.Add(data); if (data.Length > 0) gotLine.Set(); };

                socket.Start();
                using (TcpClient peer = server.AcceptTcpClient())
                {
                    byte[] data = Encoding.ASCII.GetBytes("\r\nE 01 02\r\n");
                    peer.GetStream().Write(data, 0, data.Length);
                    Assert.True(gotLine.WaitOne(Wait));
                    socket.Stop();
                }
                // The leading CRLF yields an empty string, delivered in order before the next
                // line.
                Assert.Equal(new[] { "", "E 01 02" }, lines);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}

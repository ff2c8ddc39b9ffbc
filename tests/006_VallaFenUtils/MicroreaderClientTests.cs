using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using VallaFen.Core;
using VallaFen.Utils;
using Xunit;

namespace Enterprise.Tests.VallaFenUtils
{
    /// <summary>
    /// Runs the Microserver stand-in (stubs/Microserver) on a free loopback port and feeds it
    /// reader input through its standard input.
    /// </summary>
    public sealed class MicroserverProcess : IDisposable
    {
        private readonly Process _process;
        public int Port { get; private set; }

        public MicroserverProcess([CallerFilePath] string thisFile = "")
        {
            string root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(thisFile), "..", ".."));
            string project = Path.Combine(root, "stubs", "Microserver", "Microserver.csproj");
            string exe = Path.Combine(root, "stubs", "Microserver", "bin", "Debug", "net48", "Microserver.exe");
            if (!File.Exists(exe))
            {
                Run("dotnet", "build \"" + project + "\" -nodeReuse:false");
            }
            bool mono = Type.GetType("Mono.Runtime") != null;
            var start = new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + "0")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            };
            _process = Process.Start(start);
            string line = _process.StandardOutput.ReadLine();
            Port = int.Parse(line.Substring(line.LastIndexOf(':') + 1));
        }

        /// <summary>
        /// Waits until the stand-in has taken a client's connection.
        /// </summary>
        public void WaitForClient()
        {
            Assert.Equal("client connected", _process.StandardOutput.ReadLine());
        }

        public void Input(string line)
        {
            _process.StandardInput.WriteLine(line);
            _process.StandardInput.Flush();
        }

        public void Dispose()
        {
            if (!_process.HasExited) _process.Kill();
            _process.WaitForExit();
            _process.Dispose();
        }

        private static void Run(string file, string arguments)
        {
            using (var p = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false }))
                p.WaitForExit();
        }
    }

    public class MicroreaderClientTests
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        [Fact]
        public void CardLaidOnTheReaderArrivesAsItsCode()
        {
            using (var server = new MicroserverProcess())
            {
                var client = new MicroreaderClient();
                IDCardCode card = null;
                var read = new ManualResetEvent(false);
                client.OnCard += (sender, data) => { card = data; read.Set(); };
                client.Open("127.0.0.1", server.Port, 64);
                try
                {
                    Assert.True(client.ServerConnected);
                    server.WaitForClient();
                    server.Input("card 0102030405060708");
                    Assert.True(read.WaitOne(Wait));
                    Assert.Equal("0807060504030201", card.ToString());
                }
                finally
                {
                    client.Close();
                }
            }
        }

        [Fact]
        public void KeyDataWrittenToTheCardVerifiesAndOtherDataFails()
        {
            using (var server = new MicroserverProcess())
            {
                var client = new MicroreaderClient();
                var status = new ManualResetEvent(false);
                bool reader = false, cardPresent = false, apsKey = true;
                client.OnMifareStatus += (sender, r, c, k, code) => { reader = r; cardPresent = c; apsKey = k; status.Set(); };
                var result = new AutoResetEvent(false);
                MicroreaderCommunication.CommandType type = MicroreaderCommunication.CommandType.None;
                byte error = 1;
                IDCard used = null;
                client.OnMifareResult += (sender, t, e, data, usedCard, action, command) => { type = t; error = e; used = usedCard; result.Set(); };
                client.Open("127.0.0.1", server.Port, 64);
                try
                {
                    byte[] uid = { 1, 2, 3, 4, 5, 6, 7, 8 };
                    byte[] data = new byte[64];
                    data[0] = 0x5A;
                    server.Input("card 0102030405060708");
                    client.RequestMifareStatus();
                    Assert.True(status.WaitOne(Wait));
                    Assert.True(reader && cardPresent);
                    Assert.True(apsKey);

                    client.UsedCard = new IDCard();
                    client.RequestWriteAPSKeyData(uid, data);
                    Assert.True(result.WaitOne(Wait));
                    Assert.Equal(MicroreaderCommunication.CommandType.WriteAPSKey, type);
                    Assert.Equal(0, error);
                    Assert.Same(client.UsedCard, used);

                    client.RequestVerifyAPSKeyData(uid, data);
                    Assert.True(result.WaitOne(Wait));
                    Assert.Equal(MicroreaderCommunication.CommandType.CheckAPSKey, type);
                    Assert.Equal(0, error);

                    data[0] = 0;
                    client.RequestVerifyAPSKeyData(uid, data);
                    Assert.True(result.WaitOne(Wait));
                    Assert.Equal(255, error);
                }
                finally
                {
                    client.Close();
                }
            }
        }

        [Fact]
        public void LostServerRaisesDisconnected()
        {
            var client = new MicroreaderClient();
            var lost = new ManualResetEvent(false);
            client.Disconnected += (sender, e) => lost.Set();
            using (var server = new MicroserverProcess())
            {
                client.Open("127.0.0.1", server.Port, 64);
            }
            Assert.True(lost.WaitOne(Wait));
            Assert.False(client.ServerConnected);
        }
    }
}

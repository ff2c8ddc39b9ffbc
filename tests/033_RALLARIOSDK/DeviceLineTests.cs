/*
 * Runs SDK devices over a TCP communication line against an in-process peer. RunAgainstPeer starts
 * a loopback listener whose task decodes each read as a request and, after 100 ms, replies from
 * address 7 with the same type and data; it then starts a DeviceManager, waits for Connected, adds
 * the device and waits for a condition. The tests check that a device goes online, that queued
 * commands get replies in order, that a restart during a pending reply loses no answer, and that
 * WriteSync returns when the peer stays silent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using RALLARIO.SDK;
using Xunit;

namespace Enterprise.Tests.RALLARIOSDK
{
    public class DeviceLineTests
    {
        /// <summary>
        /// Adds the device once the TCP line to a loopback peer is up; the peer answers each request,
        /// after 100 ms, with a frame of the request's type and data from address 7. Returns the
        /// requests it read. meanwhile, if given, runs with the device added.
        /// </summary>
        private static List<List<byte>> RunAgainstPeer(LogFile log, Device device, Func<bool> done, Action<DeviceManager> meanwhile = null)
        {
            // Port 0 lets the system pick a free port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var requests = new List<List<byte>>();
            // The peer loop has no exit of its own; stopping the listener makes AcceptTcpClient
            // throw and ends the task.
            Task.Run(() =>
            {
                while (true) // one connection after another, until the listener stops
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        try
                        {
                            NetworkStream stream = client.GetStream();
                            var buffer = new byte[512];
                            int count;
                            // Each read is taken as one whole request frame.
                            while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                // Parsing into an empty frame gives the request's RxType and
                                // RxData.
                                var request = new MasterSlaveAsimp(null, 0, 0, new List<byte>());
                                request.AddRxBytes(buffer.Take(count).ToList());
                                // The raw bytes are kept so tests can inspect what the device
                                // sent.
                                requests.Add(buffer.Take(count).ToList());
                                List<byte> reply = new MasterSlaveAsimp(null, 7, request.RxType, request.RxData).TxBytes;
                                // The delay leaves a window in which the line can be stopped while
                                // a reply is due.
                                Thread.Sleep(100);
                                stream.Write(reply.ToArray(), 0, reply.Count);
                            }
                        }
                        catch (IOException)
                        {
                            // the line closed while a reply was due
                        }
                    }
            });

            var manager = new DeviceManager(log, new CommunicationLineNetwork(log, new IPEndPoint(IPAddress.Loopback, port)));
            manager.Start();
            // Waits up to 10 seconds for Connected, so the device is added to a line that is
            // already open.
            SpinWait.SpinUntil(() => manager.CommunicationLine.Status == CommunicationLineStatus.Connected, 10000);
            manager.Devices.Add(device);
            meanwhile?.Invoke(manager);
            // If done never turns true, this returns after 10 seconds and the test's assertions
            // decide.
            SpinWait.SpinUntil(done, 10000);
            // The manager stops first, then the log, then the listener, which ends the peer task.
            manager.Stop();
            log.Stop();
            listener.Stop();
            return requests;
        }

        [Fact]
        public void DeviceOnTcpLineGoesOnlineWhenAnswered()
        {
            var log = new LogFile(false, false, false, false, false, 0, string.Empty);
            // Address 7 matches the address the peer replies from.
            var device = new ApsDeviceMiniPlus(log, 7, false);
            MasterSlave answered = null;
            bool online = false;
            // Online is read inside the handler, at the moment the reply arrives.
            device.ResponseReceived += (sender, d, masterSlave) => { online = device.Online; answered = masterSlave; };
            List<List<byte>> requests = RunAgainstPeer(log, device, () => answered != null);

            Assert.True(online);
            // The device's address 7 is expected as the second byte of its first request.
            Assert.Equal(7, requests[0][1]);
            // The first exchange has type 0x0A and an empty reply.
            Assert.Equal(0x0A, ((MasterSlaveAsimp)answered).RxType);
            Assert.Empty(((MasterSlaveAsimp)answered).RxData);
        }

        [Fact]
        public void QueuedCommandsEachGetTheirOwnReply()
        {
            var log = new LogFile(false, false, false, false, false, 0, string.Empty);
            var device = new ApsDeviceMiniPlus(log, 7, false);
            // Queued before the line starts, so all three are waiting when the device is added.
            device.WritePlusCard(0x1122334455667788);
            device.WriteMinusCard(0xA1);
            device.WritePlusCard(0x42);
            var replies = new List<string>();
            device.ResponseReceived += (sender, d, masterSlave) =>
            {
                var asimp = (MasterSlaveAsimp)masterSlave;
                // Exchanges of type 0x0A are left out, so only the queued commands are counted.
                if (asimp.TxType != 0x0A)
                    replies.Add(asimp.TxType.ToString("X2") + ": " + asimp.RxType.ToString("X2") + " " + BitConverter.ToString(asimp.RxData.ToArray()));
            };
            RunAgainstPeer(log, device, () => replies.Count >= 3);

            // 0x1122334455667788 goes out as eight bytes, lowest first, and is echoed as
            // 88-77-…-11; 0xA1 and 0x42 are padded to eight bytes, with type 20 for the plus card
            // and 21 for the minus card.
            Assert.Equal(new[] { "20: 20 88-77-66-55-44-33-22-11", "21: 21 A1-00-00-00-00-00-00-00", "20: 20 42-00-00-00-00-00-00-00" }, replies);
        }

        [Fact]
        public void DeviceAnswersItsFirstRequestAfterARestartWithoutATimeout()
        {
            var log = new LogFile(false, false, false, false, false, 0, string.Empty);
            var device = new ApsDeviceMiniPlus(log, 7, false);
            int answers = 0;
            bool timedOut = false;
            device.ResponseReceived += (sender, d, masterSlave) => answers++;
            device.ResponseTimedOut += (sender, d, masterSlave) => timedOut = true;
            // Finishes on the second answer or on the first timeout, whichever comes first.
            RunAgainstPeer(log, device, () => answers == 2 || timedOut, manager =>
            {
                // Stops while the second request waits for its reply, which the peer sends after 100 ms.
                SpinWait.SpinUntil(() => manager.CommunicationLine.TxCounter == 2, 10000);
                manager.Stop();
                Thread.Sleep(500); // as a user restarts: the old connection's receive has ended by then
                manager.Start();
            });

            // The reply pending during the restart must not be counted as a timeout.
            Assert.False(timedOut);
            Assert.Equal(2, answers);
        }

        [Fact]
        public void WriteSyncReturnsWhenTheDeviceDoesNotAnswer()
        {
            var log = new LogFile(false, false, false, false, false, 0, string.Empty);
            // This listener accepts the connection but never reads or answers.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var manager = new DeviceManager(log, new CommunicationLineNetwork(log, (IPEndPoint)listener.LocalEndpoint));
            // A device at address 3 on the silent line.
            var device = new ApsDevice400Network(log, 3, false);
            manager.Devices.Add(device);
            manager.Start();
            using (TcpClient silent = listener.AcceptTcpClient())
            {
                // Run on a task so the test can bound its wait.
                Task<MasterSlaveApsBus> write = Task.Run(() => device.WriteSync(0x10, new List<byte> { 1 }));
                // True means WriteSync came back within 5 seconds although no answer ever arrived.
                bool returned = write.Wait(5000);
                manager.Stop();
                log.Stop();
                listener.Stop();

                Assert.True(returned);
            }
        }
    }
}

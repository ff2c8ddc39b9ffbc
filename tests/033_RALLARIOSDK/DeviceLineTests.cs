using System.Collections.Generic;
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
        [Fact]
        public void DeviceOnTcpLineGoesOnlineWhenAnswered()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            List<byte> request = null;
            Task peer = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    var buffer = new byte[512];
                    int count = stream.Read(buffer, 0, buffer.Length);
                    request = buffer.Take(count).ToList();
                    List<byte> reply = new MasterSlaveAsimp(null, 7, 0x0A, new List<byte> { 0x01 }).TxBytes;
                    stream.Write(reply.ToArray(), 0, reply.Count);
                    Thread.Sleep(300);
                }
            });

            var log = new LogFile(false, false, false, false, false, 0, string.Empty);
            var manager = new DeviceManager(log, new CommunicationLineNetwork(log, new IPEndPoint(IPAddress.Loopback, port)));
            var device = new ApsDeviceMiniPlus(log, 7, false);
            MasterSlave answered = null;
            bool online = false;
            device.ResponseReceived += (sender, d, masterSlave) => { online = device.Online; answered = masterSlave; };
            manager.Devices.Add(device);
            manager.Start();
            SpinWait.SpinUntil(() => answered != null, 10000);
            manager.Stop();
            log.Stop();
            listener.Stop();
            peer.Wait(5000);

            Assert.True(online);
            Assert.Equal(7, request[1]);
            Assert.Equal(0x0A, ((MasterSlaveAsimp)answered).RxType);
            Assert.Equal(new List<byte> { 0x01 }, ((MasterSlaveAsimp)answered).RxData);
        }
    }
}

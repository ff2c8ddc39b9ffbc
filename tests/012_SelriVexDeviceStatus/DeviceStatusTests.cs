/*
 * Checks the device status classes. A DeviceCRT571Status must come back unchanged from its
 * byte-array form, and a blob holding another serialized type must be refused. A network reader
 * must decode its two mini-plus status bytes into logical I/O states. A GARMENIX400 controller
 * must flag itself changed when only one reader's input differs between two status blocks.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SelriVex.DeviceStatus;
using Xunit;

namespace Enterprise.Tests.DeviceStatusTests
{
    public class DeviceStatusTests
    {
        [Fact]
        public void CrtStatusBlobDecodesBack()
        {
            var status = new DeviceCRT571Status { CardPosition = DeviceCRT571Status.CardPositions.Reader, ErrorCode = 3 };
            status.CommunicationStatus = SelriVex.DeviceStatus.DeviceStatus.CommunicationStatuses.Connected;

            // FromByteArray returns the base type. The as-cast yields null if another status type
            // came back, and the NotNull check catches that.
            var back = SelriVex.DeviceStatus.DeviceStatus.FromByteArray(status.ToByteArray()) as DeviceCRT571Status;

            Assert.NotNull(back);
            Assert.Equal(DeviceCRT571Status.CardPositions.Reader, back.CardPosition);
            Assert.Equal(SelriVex.DeviceStatus.DeviceStatus.CommunicationStatuses.Connected, back.CommunicationStatus);
            Assert.Equal(3, back.ErrorCode);
        }

        [Fact]
        public void BlobOfAnotherTypeIsRefused()
        {
            var ms = new MemoryStream();
            // The stream is valid BinaryFormatter output; only the type it holds differs from a
            // device status.
            new BinaryFormatter().Serialize(ms, new System.Collections.ArrayList { 1 });
            Assert.Throws<SerializationException>(() => SelriVex.DeviceStatus.DeviceStatus.FromByteArray(ms.ToArray()));
        }

        [Fact]
        public void MiniPlusStatusBytesSetInputsInReverseOrder()
        {
            var reader = new DeviceNetworkReaderStatus();
            // Only the decoded states are checked; the five assertions fix which state each of
            // these two bytes must produce.
            reader.FromAPSminiPlusStatusBytes(0x04, 0x0C);
            Assert.Equal(SelriVex.DeviceStatus.DeviceStatus.LogicalIOStatuses.On, reader.Output2);
            Assert.Equal(SelriVex.DeviceStatus.DeviceStatus.LogicalIOStatuses.Off, reader.Output1);
            Assert.Equal(SelriVex.DeviceStatus.DeviceStatus.LogicalIOStatuses.On, reader.Input1);
            Assert.Equal(SelriVex.DeviceStatus.DeviceStatus.LogicalIOStatuses.Off, reader.Input2);
            Assert.Equal(SelriVex.DeviceStatus.DeviceStatus.LogicalIOStatuses.On, reader.Tamper);
        }

        [Fact]
        public void ControllerBlockWhereOnlyAReaderInputMovesMarksTheControllerChanged()
        {
            var controller = new DeviceGARMENIX400ControllerStatus();
            byte[] block = new byte[144];
            // The first call sets a baseline from an all-zero block. Changed is then cleared so
            // that only the second call can set it.
            controller.SetStatusData(block);
            controller.Changed = false;

            // The test relies on byte 13 (offset 8 plus reader index 5) carrying reader 5's state,
            // with 0x02 turning its Input1 on.
            block[8 + 5] = 0x02;
            controller.SetStatusData(block);

            Assert.Equal(SelriVex.DeviceStatus.DeviceStatus.LogicalIOStatuses.On, controller.Readers[5].Input1);
            Assert.True(controller.Changed);
        }
    }
}

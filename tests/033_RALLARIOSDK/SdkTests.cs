/*
 * Tests RALLARIO.SDK pieces in memory or through temporary files. It covers when configuration
 * properties are available, XML firmware files and configuration files saved and parsed back, and
 * completion events of configuration transfers. It also covers per-application settings files, the
 * framing, sums and encryption of APS packets, and encrypted identities. Each test builds its
 * object, turns it into bytes, XML or a file, then reads it back or checks what the reader
 * reports.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using RALLARIO.SDK;
using RALLARIO.SDK.ApsCommon;
using Xunit;
using MiniPlus = RALLARIO.SDK.ApsMiniPlus;

namespace Enterprise.Tests.RALLARIOSDK
{
    public class ConfigurationAvailabilityTests
    {
        [Fact]
        public void PropertyAvailableFromItsFirmwareVersionAndOnHardwareThatHasIt()
        {
            string name = nameof(MiniPlus.Configuration.KeypadFunction); // from 0x0400, keypad hardware only
            // 0x03FF is one step below the first version with the property, so it is refused,
            // while 0x0400 is accepted on WGD46__. DEM31__ is refused at that same version, so the
            // hardware check holds apart from the version.
            Assert.False(MiniPlus.Configuration.IsPropertyAvailable(name, 0x03FF, MiniPlus.HardwareSubType.WGD46__, 0));
            Assert.True(MiniPlus.Configuration.IsPropertyAvailable(name, 0x0400, MiniPlus.HardwareSubType.WGD46__, 0));
            Assert.False(MiniPlus.Configuration.IsPropertyAvailable(name, 0x0400, MiniPlus.HardwareSubType.DEM31__, 0));
        }

        [Fact]
        public void UnknownPropertyIsRefused()
        {
            // An unknown name throws instead of returning false.
            Assert.Throws<ArgumentException>(() => MiniPlus.Configuration.IsPropertyAvailable("NoSuchProperty", 0x0700, MiniPlus.HardwareSubType.WGD46__, 0));
        }
    }

    public class TfFwFileTests
    {
        private static TfFwFile Sample()
        {
            // PlusCard holds more than 32 bits, so the round trip checks that it is kept as a
            // 64-bit value.
            var file = new TfFwFile { SytemType = SystemType.APS400, HardwareType = 0x21, SerialNumber = 0x12345678, FirmwareVersion = new FirmwareVersion(7, 5, 0), FirmwareData = new byte[] { 1, 2, 3, 0xF1 }, PlusCard = 0x1122334455UL };
            file.AddConfigurationCommand("led", new byte[] { 9, 8, 7 });
            return file;
        }

        [Fact]
        public void SavedFileParsesBack()
        {
            string path = Path.GetTempFileName();
            try
            {
                Sample().Doc.Save(path);
                var back = new TfFwFile(path);
                Assert.Equal(SystemType.APS400, back.SytemType);
                Assert.Equal(0x12345678u, back.SerialNumber);
                // Only the first three characters are compared, since the text may carry more
                // after major and minor.
                Assert.Equal("7.5", back.FirmwareVersion.ToString().Substring(0, 3));
                Assert.Equal(new byte[] { 1, 2, 3, 0xF1 }, back.FirmwareData);
                Assert.Equal(0x1122334455UL, back.PlusCard);
                Assert.Equal("led", back.ConfigurationCommands.Single().Description);
                Assert.Equal(new byte[] { 9, 8, 7 }, back.ConfigurationCommands.Single().CommandData);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void AlteredFirmwareDataIsRejected()
        {
            var doc = Sample().Doc;
            doc.DocumentElement["data"].InnerText = Convert.ToBase64String(new byte[] { 1, 2, 3, 4 });
            // Replacing the data with other bytes makes setting Doc throw; Assert.Throws requires
            // exactly Exception, not a derived type.
            Assert.Throws<Exception>(() => new TfFwFile { Doc = doc });
        }
    }

    public class TfcfgTests
    {
        [Fact]
        public void SavedConfigurationFileParsesBack()
        {
            // The first two arguments come back as Id and SerialNumber.
            var cfg = new TFCFG(77, 0xA1B2C3D4, "door");
            cfg.Firmware.Add(new TFCFG.FirmwareFragment(0, new List<byte> { 1, 2, 3, 4, 5 }));
            cfg.Commands.Add(new TFCFG.Command(1, "beep", new List<byte> { 4, 3, 2, 1 }));
            string path = Path.GetTempFileName();
            try
            {
                cfg.SaveToFile(path);
                var back = new TFCFG(path);
                Assert.Equal(77UL, back.Id);
                Assert.Equal(0xA1B2C3D4u, back.SerialNumber);
                Assert.Equal(new List<byte> { 1, 2, 3, 4, 5 }, back.Firmware.Single().Data);
                Assert.Equal("beep", back.Commands.Single().Description);
                Assert.Equal(new List<byte> { 4, 3, 2, 1 }, back.Commands.Single().Data);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ConfigurationCompletesWithAnAssignedOrNoFirmware()
        {
            var cfg = new TFCFG(77, 0xA1B2C3D4, "door");
            cfg.Firmware = new ApsCollection<TFCFG.FirmwareFragment>();
            var fragment = new TFCFG.FirmwareFragment(0, new List<byte> { 1, 2, 3 });
            cfg.Firmware.Add(fragment);
            int completed = 0;
            cfg.CommunicationCompleted += (sender, c) => completed++;
            // Completing the only fragment raises CommunicationCompleted once, taking the counter
            // to 1.
            fragment.SetResponse(null, null, RequestResult.Success);
            Assert.Equal(1, completed);

            // With Firmware null, the single command completing is enough to finish. The counter
            // is shared between both objects, so 2 means this object raised the event once.
            var commandsOnly = new TFCFG(78, 0xA1B2C3D4, "beep") { Firmware = null };
            var command = new TFCFG.Command(1, "beep", new List<byte> { 4, 3, 2, 1 });
            commandsOnly.Commands.Add(command);
            commandsOnly.CommunicationCompleted += (sender, c) => completed++;
            command.SetResponse(null, null, RequestResult.Success);
            Assert.Equal(2, completed);
            Assert.Equal(RequestResult.Success, commandsOnly.RequestResult);
        }
    }

    public class ConfigurationFileTests
    {
        public class Settings
        {
            public string Host { get; set; }
            public int Port { get; set; }
        }

        [Fact]
        public void WrittenSettingsReadBack()
        {
            // A fresh GUID keeps the name apart from earlier runs, so the first Read finds no file
            // and returns null.
            var file = new ConfigurationFile("enterprise-tests-" + Guid.NewGuid().ToString("N"));
            try
            {
                Assert.Null(file.Read<Settings>());
                file.Write(new Settings { Host = "127.0.0.1", Port = 4001 });
                // The static Read, given only the application name, finds what the instance wrote.
                var back = ConfigurationFile.Read<Settings>(file.ApplicationName);
                Assert.Equal("127.0.0.1", back.Host);
                Assert.Equal(4001, back.Port);
            }
            finally
            {
                // Removes the whole settings folder the instance used, with its files.
                Directory.Delete(file.ConfigurationDir, true);
            }
        }
    }

    public class PacketTests
    {
        private static readonly List<byte> Payload = new List<byte> { 0, 1, 1, 0xF1, 1, 7 };

        [Fact]
        public void PacketIsFramedAndUnframed()
        {
            var request = new ApsPacketPointToPoint(Direction.Request, new ApsPacketData(5, 42, new CommandData(Command.ReadData, 0, Payload)));
            List<byte> bytes = request.GetBytes();
            Assert.Equal(ApsPacketBase.STX, bytes.First());
            Assert.Equal(ApsPacketBase.ETX, bytes.Last());
            // Between the two framing bytes no byte may equal STX, whatever the header, payload
            // and sum hold.
            Assert.DoesNotContain(ApsPacketBase.STX, bytes.Skip(1).Take(bytes.Count - 2));

            var response = new ApsPacketPointToPoint();
            // A packet built without arguments receives the bytes and reports the session, packet
            // ID and command that were sent.
            Assert.Equal(MasterSlaveStatus.Received_OK, response.TryReceive(bytes));
            Assert.Equal(5, response.Data.IdSession);
            Assert.Equal(42u, response.Data.IdPacket);
            Assert.Equal(Command.ReadData, response.Data.Data.Command);
            // Only the leading bytes are compared, so any bytes after the payload in the received
            // data don't affect the test.
            Assert.Equal(Payload, response.Data.Data.Data.Take(Payload.Count));
        }

        [Fact]
        public void EncryptedPacketIsUnframedWithTheSameKey()
        {
            // Sender and receiver share this one Key and IV pair built from the passphrase.
            var keyAndIV = new ApsSecurity.KeyAndIV("secret");
            var request = new ApsPacketPointToPoint(Direction.Request, new ApsPacketData(1, 2, new CommandData(Command.ReadData, 0, Payload)), keyAndIV.Key, keyAndIV.IV);
            List<byte> bytes = request.GetBytes();

            var response = new ApsPacketPointToPoint(Direction.Response, keyAndIV.Key, keyAndIV.IV);
            Assert.Equal(MasterSlaveStatus.Received_OK, response.TryReceive(bytes));
            Assert.Equal(Payload, response.Data.Data.Data.Take(Payload.Count));
        }

        [Fact]
        public void DamagedPacketFailsItsSum()
        {
            List<byte> bytes = new ApsPacketPointToPoint(Direction.Request, new ApsPacketData(5, 42, new CommandData(Command.ReadData, 0, Payload))).GetBytes();
            // Flipping the lowest bit of the fourth byte must be caught by the sum check.
            bytes[3] ^= 0x01;
            Assert.Equal(MasterSlaveStatus.Received_InvalidSum, new ApsPacketPointToPoint().TryReceive(bytes));
        }

        [Fact]
        public void PacketWhoseBytesSumPast65535PassesItsSum()
        {
            // 300 bytes of 0xEE add up to 300 × 238 = 71,400, above 65,535, so the test expects a
            // sum that runs past 16 bits to still pass.
            List<byte> data = Enumerable.Repeat((byte)0xEE, 300).ToList();
            List<byte> bytes = new ApsPacketPointToPoint(Direction.Request, new ApsPacketData(5, 42, new CommandData(Command.ReadData, 0, data))).GetBytes();
            Assert.Equal(MasterSlaveStatus.Received_OK, new ApsPacketPointToPoint().TryReceive(bytes));
        }

        [Fact]
        public void EncryptedNetworkPacketIsUnframedWithTheSameKey()
        {
            var keyAndIV = new ApsSecurity.KeyAndIV("secret");
            List<byte> bytes = new ApsPacketNetwork(7, 1, Direction.Request, new ApsPacketData(1, 2, new CommandData(Command.ReadData, 0, Payload)), keyAndIV.Key, keyAndIV.IV).GetBytes();

            // The receiver is built with the same two leading numbers and the same key as the
            // sender.
            var response = new ApsPacketNetwork(7, 1, Direction.Response, keyAndIV.Key, keyAndIV.IV);
            Assert.Equal(MasterSlaveStatus.Received_OK, response.TryReceive(bytes));
            Assert.Equal(Payload, response.Data.Data.Data.Take(Payload.Count));
        }
    }

    public class Shift : XmlLoadSave
    {
        [XmlSerializable] public DayOfWeek[] Days { get; set; } = new DayOfWeek[2];
        [XmlSerializable] public Color Tint { get; set; } = Color.Red;
    }

    public class XmlLoadSaveTests
    {
        [Fact]
        public void EnumArrayLoadsBackAndAMissingColourKeepsItsValue()
        {
            var doc = new XmlDocument();
            var el = new Shift { Days = new[] { DayOfWeek.Monday, DayOfWeek.Friday } }.SaveToXml(doc);
            el.RemoveAttribute("Tint");
            var back = new Shift();
            back.LoadFromXml(el);
            Assert.Equal(new[] { DayOfWeek.Monday, DayOfWeek.Friday }, back.Days);
            Assert.Equal(Color.Red, back.Tint);
        }
    }

    public class IdentityTests
    {
        [Fact]
        public void EncryptedIdentityReadsBackOnlyWithItsPassword()
        {
            // The second argument, 5, is not checked on reading back.
            byte[] data = new Identity(0x123456789A, 5, 4321, 0xB0B0UL, "secret").Data;

            var back = new Identity(data, "secret");
            Assert.Equal(0x123456789AUL, back.Id);
            Assert.Equal(0xB0B0UL, back.BusinessId);
            Assert.Equal(4321u, back.Pin);
            // The same data with a different password throws ApplicationException.
            Assert.Throws<ApplicationException>(() => new Identity(data, "other"));
        }
    }
}

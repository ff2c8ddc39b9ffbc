/*
 * Turns configuration elements into device write commands and wraps those commands in
 * point-to-point request packets. GetCommands makes one WriteMemoryLocation command per element,
 * and GetPacketsForProgrammingCard wraps each command in a request packet, keeping its Tag.
 * Example runs this chain on the first two default elements and concatenates the packet bytes into
 * one list.
 */
using System;
using System.Collections.Generic;

namespace RALLARIO.SDK
{
    public static class TemporaryExtensions
    {
        public static List<byte> Example()
        {
            List<byte> list = new List<byte>();

            ConfigurationComponent item = new ConfigurationComponent();
            ConfigurationData cd = new ConfigurationData();
            cd.SetAllDefaults(null, null, null);
            item.Elements.Add(cd.Elements[0]);
            item.Elements.Add(cd.Elements[1]);

            List<ApsPacketPointToPoint> packets = item.GetPacketsForProgrammingCard(false);
            foreach (ApsPacketPointToPoint packet in packets)
                list.AddRange(packet.GetBytes());
            return list;
        }
        public static List<ApsPacketPointToPoint> GetPacketsForProgrammingCard(this ConfigurationComponent value, bool addDescription)
        {
            List<ApsPacketPointToPoint> list = new List<ApsPacketPointToPoint>();
            var packets = value.GetCommands(addDescription);
            foreach (var packet in packets)
            {
                // Every packet uses 0x00 and 0u as its ApsPacketData arguments; the command Tag is
                // copied so each packet can be traced to its element.
                ApsPacketPointToPoint pppToAdd = new ApsPacketPointToPoint(Direction.Request, new ApsPacketData(0x00, 0u, packet));
                pppToAdd.Tag = packet.Tag;
                list.Add(pppToAdd);
            }
            return list;
        }
        public static List<CommandData> GetCommands(this ConfigurationComponent value)
        {
            return value.GetCommands(false);
        }
        public static List<CommandData> GetCommands(this ConfigurationComponent value, bool addDescription)
        {
            List<CommandData> list = new List<CommandData>();
            foreach (ConfigurationElement element in value.Elements)
            {
                List<byte> bytes = new List<byte>();
                // The payload order is data type, 1, element length, 1, element index, then the
                // value bytes; an index above 255 keeps only its low byte, so 300 goes out as 44.
                bytes.Add((byte)element.DataType);
                bytes.Add((byte)1);
                bytes.Add(element.Length);
                bytes.Add((byte)1);
                bytes.Add((byte)element.Index);
                bytes.AddRange(element.GetBytes());

                CommandData cmd = new CommandData(Command.WriteMemoryLocation, 0x00, bytes);
                // The Tag reads like Index: 3; Value: 01-02, with the value in dash-separated hex.
                cmd.Tag = $"Index: {element.Index}; Value: {BitConverter.ToString(element.GetBytes().ToArray())}";
                list.Add(cmd);
            }
            return list;
        }
    }
}

/*
 * Converts between binary values and the ASCII hex text used on a microreader link, and builds
 * outgoing command frames. Command codes travel as two uppercase hex digits and payloads as two
 * hex digits per byte. GetCommandTypeToRaw and GetCommandDataToRaw produce that text, and
 * CommandToSend places it at fixed offsets between STX, ETX and EOT control bytes. On the
 * receiving side, GetCommandTypeFromRaw, GetDataFromRaw and GetOCRFromRaw read the text back,
 * treating 0x00 bytes as the digit '0'. The class keeps no state, and all its methods are static.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;

namespace VallaFen.Utils
{
    public class MicroreaderCommunication
    {
#pragma warning disable CA1720
#pragma warning disable IDE1006
        /// <summary>
        /// CommandToSend frames each message with these bytes: STX opens it, ETX follows the UID or
        /// opens a Status frame, and EOT closes it.
        /// </summary>
        public const byte SOH = 0x01;
        public const byte STX = 0x02;
        public const byte ETX = 0x03;
        public const byte EOT = 0x04;
#pragma warning restore IDE1006
#pragma warning restore CA1720

        public enum Action
        {
            ReleaseCard,    //eliminazione chiavi da microstore
            WriteCard,      //memorizzare chiavi su microstore
            VerifyCard,     //verifica chiave su microstore
            None            //non utilizzati per microstore      
        }

        /// <summary>
        /// Each value is the code sent on the wire as two hex digits, so CheckAPSKeyOpen (0x06)
        /// goes out as ASCII "06". None (0xFF) is the result GetCommandTypeFromRaw returns when
        /// parsing fails.
        /// </summary>
        public enum CommandType
        {
            Status = 0x00,
            WriteAPSKey = 0x01,
            CheckAPSKey = 0x02,
            WriteBlock = 0x03,
            ReadBlock = 0x04,
            WriteAPSKeyOpen = 0x05,
            CheckAPSKeyOpen = 0x06,
            ReleaseAPSKeyOpen = 0x07,
            ReleaseAPSKey = 0x08,
            None = 0xFF
        }

        /// <summary>
        /// Get microreader command type from raw command array
        /// </summary>
        /// <param name="commandArray">The raw command</param>
        /// <returns>The microreader command type</returns>
        public static CommandType GetCommandTypeFromRaw(byte[] commandArray)
        {
            // Parse ascii bytes of the string command to Decimal Equivalent
            byte type = 0xFF; // None

            // Every failure is swallowed and leaves type at 0xFF, so the result is None. This
            // covers a null array (the Length access throws), a wrong length and non-hex
            // characters.
            try
            {
                // The command is always 2 bytes long because it's hex-cased 2 digits long!!!!!
                // eg: 1F -> 2 digits and hex --->>> in ASCII [31]-[70]
                if (commandArray.Length == 2)
                {
                    string command = string.Empty;

                    // Two zero bytes give "FF", which is None.
                    if ((commandArray[0] == 0) && (commandArray[1] == 0))
                    {
                        command = "FF";
                    }
                    else
                    {
                        command = Encoding.ASCII.GetString(commandArray);
                    }

                    // Bytes 0x30,0x34 give "04", which parses to 4 (ReadBlock). A code such as
                    // "1F" also parses and is cast to an unnamed CommandType value.
                    type = byte.Parse(command, NumberStyles.HexNumber);
                }
                else
                {
                    throw new ArgumentException();
                }
            }
#pragma warning disable CA1031
            catch
            {
            }
#pragma warning restore CA1031
            return (CommandType)type;
        }

        /// <summary>
        /// Get data from raw message, ascii to binary, hex to 16base
        /// </summary>
        /// <param name="dataArray">Hex Encoded Data, NOI EXCLUDED!!!!</param>
        public static byte[] GetDataFromRaw(byte[] dataArray)
        {
            // Zero bytes are overwritten in place with ASCII '0' (0x30), so the caller's array
            // changes. For example, 0x41,0x00 becomes "A0".
            for (int i = 0; i < dataArray.Length; i++)
            {
                if (dataArray[i] == 0x00)
                {
                    dataArray[i] = Encoding.ASCII.GetBytes("0")[0];
                }
            }

            // This zero-filled result is half the input length. It is returned unchanged when
            // decoding throws, for example on an odd length or non-hex characters.
            byte[] resData = new byte[dataArray.Length / 2];

            try
            {
                // Uso questa tecnica per maggiore sicurezza, 
                // ignorando quello che arriva ai caratteri parziali
                // se previsti come 0x00
                string resHex = Encoding.ASCII.GetString(dataArray);
                // "0A1F" decodes to {0x0A, 0x1F}.
                resData = StringToByteArray(resHex);
            }
#pragma warning disable CA1031

            catch
            {
            }
#pragma warning restore CA1031

            return resData;
        }

        /// <summary>
        /// Takes each even index and parses the two characters there as one base-16 byte. An
        /// odd-length string makes the last Substring throw ArgumentOutOfRangeException, and a
        /// non-hex pair throws FormatException; neither is caught here.
        /// </summary>
        public static byte[] StringToByteArray(string hex)
        {
            return Enumerable.Range(0, hex.Length)
                             .Where(x => x % 2 == 0)
                             .Select(x => Convert.ToByte(hex.Substring(x, 2), 16))
                             .ToArray();
        }

        /// <summary>
        /// Get command type to raw
        /// </summary>
        /// <param name="commandType">The command type</param>
        /// <returns>The raw command</returns>
        public static byte[] GetCommandTypeToRaw(byte commandType)
        {
            byte[] buffer = new byte[2];

            try
            {
                // X2 gives two uppercase digits, so 5 becomes "05" and then bytes 0x30,0x35. This
                // is the inverse of GetCommandTypeFromRaw.
                string hex = commandType.ToString("X2");
                buffer = Encoding.ASCII.GetBytes(hex);
            }
#pragma warning disable CA1031
            catch
            {
            }
#pragma warning restore CA1031
            return buffer;
        }

        public static byte[] GetCommandDataToRaw(byte[] commandData)
        {
            byte[] buffer = new byte[0];

            try
            {
                // BitConverter writes text like "0A-1F". Removing the hyphens leaves two hex
                // characters per input byte, so the output is twice the input length. A null input
                // throws inside the try and leaves the empty buffer.
                string hex = BitConverter.ToString(commandData).Replace("-", "");
                buffer = Encoding.ASCII.GetBytes(hex);
            }
#pragma warning disable CA1031
            catch
            {
            }
#pragma warning restore CA1031
            return buffer;
        }

        /// <summary>
        /// Create a Command to send to Microreader
        /// </summary>
        /// <param name="type">Tipo di comando</param>
        /// <param name="UID">Identificativo</param>
        /// <param name="data">Dati da inviate</param>
        /// <returns>Comando raw</returns>
        public static byte[] CommandToSend(CommandType type, byte[] UID, byte[] data)
        {
            byte[] buffer = new byte[0];
            byte[] UIDBytes = new byte[0];
            byte[] dataBytes = new byte[0];
            byte t = (byte)type;

            string hex = t.ToString("X2");

            byte[] typeBuffer = Encoding.ASCII.GetBytes(hex);

            // Frame size depends on the command type. WriteBlock, ReadBlock and None have no case,
            // so they return an empty array.
            switch (type)
            {
                case CommandType.Status:
                    // A Status frame is 5 bytes (STX, ETX, the two code digits, EOT) and carries
                    // no UID or data.
                    buffer = new byte[5];
                    buffer[0] = STX;
                    buffer[1] = ETX;
                    buffer[2] = typeBuffer[0];
                    buffer[3] = typeBuffer[1];
                    buffer[4] = EOT;
                    break;

                case CommandType.WriteAPSKey:
                case CommandType.WriteAPSKeyOpen:

                    // The layout is STX at 0, 16 UID characters at 1-16, ETX at 17, the code at
                    // 18-19, 142 data characters at 20-161, and EOT at 162. UID must be at least 8
                    // bytes and data at least 71 bytes, or the copy loops index past their source
                    // arrays and throw. Longer inputs are truncated.
                    buffer = new byte[3 + 16 + 142 + 2]; //163
                    buffer[0] = STX;
                    UIDBytes = GetCommandDataToRaw(UID);
                    for (int i = 0; i < 16; i++)
                    {
                        buffer[i + 1] = UIDBytes[i];
                    }
                    buffer[17] = ETX;
                    buffer[18] = typeBuffer[0];
                    buffer[19] = typeBuffer[1];
                    dataBytes = GetCommandDataToRaw(data);
                    for (int i = 0; i < 142; i++)
                    {
                        buffer[i + 20] = dataBytes[i];
                    }
                    buffer[162] = EOT;
                    break;

                case CommandType.CheckAPSKey:
                case CommandType.CheckAPSKeyOpen:

                    // The check frame has the same layout and size as the write frame; only the
                    // code digits differ.
                    buffer = new byte[3 + 16 + 142 + 2]; //163
                    buffer[0] = STX;
                    UIDBytes = GetCommandDataToRaw(UID);
                    for (int i = 0; i < 16; i++)
                    {
                        buffer[i + 1] = UIDBytes[i];
                    }
                    buffer[17] = ETX;
                    buffer[18] = typeBuffer[0];
                    buffer[19] = typeBuffer[1];
                    dataBytes = GetCommandDataToRaw(data);
                    for (int i = 0; i < 142; i++)
                    {
                        buffer[i + 20] = dataBytes[i];
                    }
                    buffer[162] = EOT;
                    break;

                case CommandType.ReleaseAPSKeyOpen:
                case CommandType.ReleaseAPSKey:

                    // This frame uses the write frame's header but carries only 14 data characters
                    // (at least 7 data bytes) at 20-33. EOT therefore sits at 34, and the frame is
                    // 35 bytes.
                    buffer = new byte[3 + 16 + 14 + 2]; //35
                    buffer[0] = STX;
                    UIDBytes = GetCommandDataToRaw(UID);
                    for (int i = 0; i < 16; i++)
                    {
                        buffer[i + 1] = UIDBytes[i];
                    }
                    buffer[17] = ETX;
                    buffer[18] = typeBuffer[0];
                    buffer[19] = typeBuffer[1];
                    dataBytes = GetCommandDataToRaw(data);
                    for (int i = 0; i < 14; i++)
                    {
                        buffer[i + 20] = dataBytes[i];
                    }
                    buffer[34] = EOT;

                    break;
            }

            return buffer;
        }

        /// <summary>
        /// Get data from raw message, ascii to binary
        /// </summary>
        /// <param name="dataArray"></param>
        internal static string GetOCRFromRaw(byte[] dataArray)
        {
            // Parse ascii bytes of the string data to binary equivalent, NOT to decimal!!!!
            string resStr = string.Empty;
            // As in GetDataFromRaw, zero bytes in the caller's array are rewritten in place to
            // '0'. A null array throws here, outside the try.
            for (int i = 0; i < dataArray.Length; i++)
            {
                if (dataArray[i] == 0x00)
                {
                    dataArray[i] = Encoding.ASCII.GetBytes("0")[0];
                }
            }
            try
            {
                // The bytes are kept as characters, not hex-decoded. Under the ASCII decoder's
                // default fallback, bytes above 0x7F become '?'.
                resStr = Encoding.ASCII.GetString(dataArray);
            }
#pragma warning disable CA1031
            catch
            {
            }
#pragma warning restore CA1031

            return resStr;
        }
    }
}

/*
 * Stores a six-byte hardware address, parses it from and formats it to the dash-separated hex form
 * used by the ARP helpers, and gives it value equality over its bytes.
 */
namespace RALLARIO.Net
{


    public class MACAddress
    {
        public static MACAddress None = new MACAddress();

        /// <summary>
        /// Zero-filled by default, so None prints as 00-00-00-00-00-00.
        /// </summary>
        private byte[] _macBytes = new byte[6];
        public byte[] MacBytes
        {
            get
            {
                return _macBytes;
            }
        }

        public static bool IsTFMac(MACAddress value)
        {
            // Matches a fixed four-byte prefix plus a fifth byte whose upper nibble is 2, that is
            // 00-50-C2-95-20-00 through 00-50-C2-95-2F-FF.
            return value.MacBytes[0] == 0x00 && value.MacBytes[1] == 0x50 && value.MacBytes[2] == 0xC2 && value.MacBytes[3] == 0x95 && (value.MacBytes[4] & 0xF0) == 0x20;
        }

        public override string ToString()
        {
            string format = "{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}";
            return string.Format(format, _macBytes[0], _macBytes[1], _macBytes[2], _macBytes[3], _macBytes[4], _macBytes[5]);
        }

        public static bool TryParse(string value, out MACAddress mac)
        {
            mac = new MACAddress();
            // Needs exactly six dash-separated groups of two hex digits, in either case.
            // Colon-separated input fails, and bytes already written before a failure stay in mac.
            var split = value.Split("-".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);

            if (split.Length == 6)
            {
                for (int i = 0; i < split.Length; i++)
                {
                    if (split[i].Length != 2)
                        return false;
                    byte b = 0;
                    if (byte.TryParse(split[i], System.Globalization.NumberStyles.HexNumber, null, out b))
                    {
                        mac._macBytes[i] = b;
                    }
                    else
                    {
                        return false;
                    }
                }

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// A null operand is equal only to another null operand.
        /// </summary>
        public static bool operator ==(MACAddress a, MACAddress b)
        {
            if (object.ReferenceEquals(a, b))
                return true;
            if (object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null))
                return false;
            for (int i = 0; i < a.MacBytes.Length; i++)
            {
                if (a.MacBytes[i] != b.MacBytes[i])
                    return false;
            }

            return true;
        }

        public static bool operator !=(MACAddress a, MACAddress b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            if (obj is MACAddress) return this == (obj as MACAddress);
            return false;
        }

        public override int GetHashCode()
        {
            // Uses only the first four bytes, so equal addresses hash equally. In the default
            // unchecked context, a fourth byte of 0x80 or more wraps the sum to a negative value.
            return this._macBytes[0] + (this._macBytes[1] * 0x100) + (this._macBytes[2] * 0x10000) + (this._macBytes[3] * 0x1000000);
        }
    }
}

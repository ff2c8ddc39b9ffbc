using System;
using System.Linq;
using System.Text;

namespace RALLARIO.SDK
{
    /// <summary>
    /// This class describes an unit version number of firmware.
    /// </summary>
    public class FirmwareVersion
    {
        /// <summary>
        /// These are created lazily on first access and shared. Because the class is mutable, a
        /// caller that changes Major, Minor or Build on MaxValue or MinValue changes the shared
        /// instance.
        /// </summary>
        private static FirmwareVersion _maxValue;
        private static FirmwareVersion _minValue;
        
        private byte _major = 0x00;

        /// <summary>
        /// Gets or sets major version number
        /// </summary>
        public byte Major
        {
            get { return _major; }
            set { _major = value; }
        }

        private byte _minor = 0x00;

        /// <summary>
        /// Gets or sets minor version number
        /// </summary>
        public byte Minor
        {
            get { return _minor; }
            set { _minor = value; }
        }
        
        private UInt16 _build = 0x0000;

        /// <summary>
        /// Gets or sets build version number
        /// </summary>
        public UInt16 Build
        {
            get { return _build; }
            set { _build = value; }
        }

        /// <summary>
        /// Initializes new instance of FirmwareVersion class with undefined value.
        /// </summary>
        public FirmwareVersion() { }

        /// <summary>
        /// Initializes new instance of FirmwareVersion class with defined value.
        /// </summary>
        /// <param name="major">Major version number</param>
        /// <param name="minor">Minor version number</param>
        /// <param name="build">Build version number</param>
        public FirmwareVersion(byte major, byte minor, UInt16 build):this()
        {
            _major = major;
            _minor = minor;
            _build = build;
        }

        /// <summary>
        /// Initializes new instance of FirmwareVersion class with defined value.
        /// </summary>
        /// <param name="value">Unint32 firmware version</param>
        public FirmwareVersion(UInt32 value):this(System.BitConverter.GetBytes(value), 0){}

        /// <summary>
        /// Initializes new instance of FirmwareVersion class with defined value.
        /// </summary>
        /// <param name="value">Byte array containing firmware version</param>
        /// <param name="startIndex">Index of array value</param>
        public FirmwareVersion(byte[] value, int startIndex):this()
        {
            // The array needs four bytes from startIndex, otherwise IndexOutOfRangeException
            // propagates.
            try
            {
                this._major = value[startIndex];
                this._minor = value[startIndex+1];
                this._build = (ushort)(value[startIndex+2] + value[startIndex + 3] * 256);
            }
            catch { throw; }
        }

        /// <summary>
        /// Converts decimal representation of firmware version to 4 digit hexa number.
        /// </summary>
        /// <returns>4 digit hexadecimal number converted from decimal representation of firmware version</returns>
        public UInt32 ToUInt32()
        {
            // The major version goes in bits 24 to 31, the minor in bits 16 to 23 and the build in
            // bits 0 to 15. For example, 1.2.16 gives 0x01020010. This layout differs from the
            // byte-array constructor, so the result does not round-trip through
            // FirmwareVersion(UInt32).
            return (UInt32)(((UInt32)this._major * (UInt32)0x1000000) + 
                            ((UInt32)_minor * (UInt32)0x10000) + 
                            (UInt32)_build);
        }

        /// <summary>
        /// Overrides Object.ToString method
        /// </summary>
        /// <returns> Returns decimal representation of firmware version in the format: $xx.$yy.$zzzz</returns>
        public override string ToString()
        {
            // The parts are printed in decimal without padding, for example "1.2.16".
            return String.Format("{0}.{1}.{2}", _major, _minor, _build);
        }

        /// <summary>
        /// Returns maximum firmware version number 
        /// </summary>
        public static FirmwareVersion MaxValue 
        {
            get 
            {
                if (_maxValue is null)
                {
                    _maxValue = new FirmwareVersion((byte)0xFF, (byte)0xFF, (UInt16)0xFFFF);
                }
                return _maxValue;
            } 
        }

        /// <summary>
        /// Returns minimum firmware version number
        /// </summary>
        public static FirmwareVersion MinValue 
        {
            get 
            {
                if(_minValue is null)
                {
                    _minValue = new FirmwareVersion((byte)0x00, (byte)0x00, (UInt16)0x0000);
                }
                return _minValue;
            }        
        }

        /// <summary>
        /// Converts the specified string representation of firmware version to its FirmwareVersion equivalent
        /// </summary>
        /// <param name="value">A string containing a firmware version</param>
        /// <param name="version">A firmware version of the string</param>
        /// <returns>True, if s was converted successfully; otherwise, false.</returns>
        public static bool TryPrase(string value, out FirmwareVersion version)
        {
            // On failure, version still holds a new instance whose fields may already be partly
            // set, and it is never null. A null value throws NullReferenceException at the Split
            // call.
            version = new FirmwareVersion();
            
            // Empty parts are dropped, so "1..2" parses as 1.2. A missing build stays 0.
            var values = value.Split(".".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            // string contains major and minor number, optionally build number
            if(values.Length == 2 || values.Length == 3)
            {
                byte major = 0x00;
                if (byte.TryParse(values[0], out major))
                {
                    version.Major = major;
                    byte minor = 0x00;
                    if (byte.TryParse(values[1], out minor))
                    {
                        version.Minor = minor;
                        if (values.Length == 3)
                        {
                            UInt16 build = 0x0000;
                            if (UInt16.TryParse(values[2], out build))
                            {
                                version.Build = build;
                                return true;
                            }
                            else return false;
                        }
                        else return true;
                    }
                    else return false;
                }
                else return false;
            }            
            else return false;
        }
    }
}

using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Class Identity.
    /// </summary>
    public class Identity
    {
        /// <summary>
        /// ID maximum value.
        /// </summary>
        public const ulong MaxIdValue = 72057594037927936;

        /// <summary>
        /// PIN maximum value.
        /// </summary>
        public const ulong MaxPinValue = 16777216;


        /// <summary>
        /// ID (64 bit) value.
        /// </summary>
        public ulong Id
        {
            get { return _id; }
            set
            {
                // The check allows MaxIdValue itself (2^56), yet only the low 7 bytes are packed
                // into Data, so an ID of exactly 2^56 is written as zero and then rejected when
                // read back.
                if (value > MaxIdValue)
                {
                    throw new ArgumentOutOfRangeException("Id", string.Format("Maximum value of Id is 0x{0} ({1}).", MaxIdValue.ToString("X16"), MaxIdValue));
                }

                _id = value;
            }
        }

        /// <summary>
        /// Outer salt value.
        /// </summary>
        public byte SaltOuter { get; } = (byte)ApsSecurity.Random.Next(0xFF);

        /// <summary>
        /// Inner salt value.
        /// </summary>
        public byte SaltInner { get; } = (byte)ApsSecurity.Random.Next(0xFF);

        /// <summary>
        /// Version of data.
        /// </summary>
        public byte Version { get; set; } = 0x02;

        [JsonIgnore]
        private ulong _id = 0x0000000000000000;

        /// <summary>
        /// BusinessID (64 bit).
        /// </summary>
        public ulong BusinessId { get; set; } = 0x0000000000000000;

        /// <summary>
        /// KeyCode.
        /// </summary>
        public byte KeyCode { get; set; } = 0x00;

        [JsonIgnore]
        private uint _pin = 0x00000000;

        /// <summary>
        /// PIN.
        /// </summary>
        public uint Pin
        {
            get { return _pin; }
            set
            {
                // MaxPinValue (2^24) itself passes this check but does not fit in the three packed
                // PIN bytes, so it reads back as zero.
                if (value > MaxPinValue)
                {
                    throw new ArgumentOutOfRangeException("Id", string.Format("Maximum value of Pin is 0x{0} ({1}).", MaxPinValue.ToString("X16"), MaxPinValue));
                }

                _pin = value;
            }
        }

        /// <summary>
        /// Reserved byte.
        /// </summary>
        public byte Reserved { get; set; } = 0x00;

        /// <summary>
        /// Signature, 16 bytes.
        /// </summary>
        public byte[] Signature { get; } = new byte[16];

        /// <summary>
        /// CRC.
        /// </summary>
        public ushort CRC { get; set; } = 0x0000;

        /// <summary>
        /// Get a 32-byte array - structure ID.
        /// </summary>
        [JsonIgnore]
        public byte[] Data
        {
            get
            {
                var encryptedParameter = new byte[16]; // Decrypted data.
                var signature = new byte[32]; // Output data.

                // Outer salt.
                signature[0] = SaltOuter;
                // Inner salt.
                encryptedParameter[0] = SaltInner;

                // Version.
                signature[1] = Version;

                // BitConverter uses the machine byte order; on a little-endian host byte 0 is the
                // least significant, so the seven copied bytes are the low 56 bits.
                var _idbytes = BitConverter.GetBytes(Id);

                // ID bytes.
                for (var i = 0; i < 7; i++)
                {
                    signature[i + 2] = _idbytes[i];

                    encryptedParameter[i + 1] = _idbytes[i];
                }

                // Bytes 8..15 of the inner block take all eight bytes of BusinessId; it has no
                // clear-text copy.
                var businessIdBytes = BitConverter.GetBytes(BusinessId);

                // Business ID.
                for (var i = 0; i < 8; i++)
                {
                    encryptedParameter[i + 8] = businessIdBytes[i];
                }

                // Key code.
                signature[9] = KeyCode;

                // Only the low three bytes of the PIN are kept, so the PIN must stay below 2^24.
                var pinBytes = BitConverter.GetBytes(Pin);

                // PIN.
                for (var i = 0; i < 3; i++)
                    signature[i + 10] = pinBytes[i];

                // Reserved.
                signature[13] = Reserved;

                // Without a password the inner block is stored unencrypted; the layout is the same
                // either way and takes bytes 14..29.
                if (String.IsNullOrEmpty(Password))
                {
                    for (var i = 0; i < 16; i++)
                        signature[i + 14] = encryptedParameter[i];
                }
                else
                {
                    // The code copies exactly 16 bytes from the result, so Encrypt must return at
                    // least 16 bytes for one 16-byte input block.
                    var encryptedData = ApsSecurity.Encrypt(encryptedParameter, new ApsSecurity.KeyAndIV(Password));

                    for (var i = 0; i < 16; i++)
                        signature[i + 14] = encryptedData[i];
                }

                // The CRC covers bytes 0..29 and is stored low byte first in bytes 30 and 31; any
                // field change must happen before this line.
                var crcBytes = BitConverter.GetBytes(ApsSecurity.Crc(signature.ToList(), 0, 30));

                signature[30] = crcBytes[0];
                signature[31] = crcBytes[1];


                return signature;
            }
        }

        /// <summary>
        /// Identity data encryption/decryption password.
        /// </summary>        
        [JsonIgnore]
        public string Password { get; set; } = string.Empty;

        /// <summary>
        /// Constructor (create new object).
        /// </summary>
        public Identity()
        {

        }

        /// <summary>
        /// Constructor (create new object).
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="keyCode">Key code.</param>
        /// <param name="pin">PIN.</param>
        public Identity(ulong id, byte keyCode, uint pin) : this()
        {
            Id = id;
            KeyCode = keyCode;
            Pin = pin;
        }

        /// <summary>
        /// Constructor (create new object).
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="keyCode">Key code.</param>
        /// <param name="pin">PIN.</param>
        /// <param name="password">Password.</param>
        public Identity(ulong id, byte keyCode, uint pin, string password) : this(id, keyCode, pin)
        {
            Password = password;
        }

        /// <summary>
        /// Constructor (create new object).
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="keyCode">Key code.</param>
        /// <param name="pin">PIN.</param>
        /// <param name="businessId">Business ID.</param>
        public Identity(ulong id, byte keyCode, uint pin, ulong businessId) : this(id, keyCode, pin)
        {
            BusinessId = businessId;
        }

        /// <summary>
        /// Constructor (create new object).
        /// </summary>
        /// <param name="id">ID.</param>
        /// <param name="keyCode">Key code.</param>
        /// <param name="pin">PIN.</param>
        /// <param name="businessId">Business ID.</param>
        /// <param name="password">Password.</param>
        public Identity(ulong id, byte keyCode, uint pin, ulong businessId, string password) : this(id, keyCode, pin, businessId)
        {
            Password = password;
        }

        /// <summary>
        /// Constructor (create ID structure from data).
        /// </summary>
        /// <param name="data">Data (ID signature, byte[32]).</param>
        /// <param name="password">Password.</param>
        public Identity(byte[] data, string password) : this()
        {
            try
            {
                // Layout: 0 outer salt, 1 version, 2..8 ID, 9 key code, 10..12 PIN, 13 reserved,
                // 14..29 inner block, 30..31 CRC.
                if (!(data.Length == 32))
                {
                    throw new ApplicationException("Invalid data length.");
                }

                // The CRC is checked before decryption, so damaged bytes are rejected without
                // using the password.
                var crcBytes = BitConverter.GetBytes(ApsSecurity.Crc(data.ToList(), 0, 30)); // CRC bytes.

                // Check CRC.
                if (!((data[30] == crcBytes[0]) && (data[31] == crcBytes[1])))
                {
                    throw new ApplicationException("CRC error");
                }

                Password = password;

                // Get salt.
                SaltOuter = data[0];

                // Get version.
                Version = data[1];

                var encryptedData = new byte[16];
                for (var i = 0; i < 16; i++)
                {
                    encryptedData[i] = data[i + 14];
                }

                // Decryption.
                if (!string.IsNullOrEmpty(Password))
                {
                    // Decryption uses the password argument, which was just copied into Password,
                    // so both hold the same value.
                    encryptedData = ApsSecurity.Decrypt(encryptedData, password);
                }

                // Get inner salt.
                SaltInner = encryptedData[0];

                var id1 = 0x00000000000000UL; // ID1.

                var convertBytes = new byte[8];
                // The high byte stays zero, so the 7-byte ID becomes a 56-bit value.
                convertBytes[7] = 0;

                // Get ID.
                for (var i = 0; i < 7; i++)
                {
                    convertBytes[i] = data[i + 2];
                }

                Id = BitConverter.ToUInt64(convertBytes, 0); // ID.


                // Get ID1.
                for (var i = 0; i < 7; i++)
                {
                    convertBytes[i] = encryptedData[i + 1];
                }

                id1 = BitConverter.ToUInt64(convertBytes, 0);

                // Check ID and ID1.
                if ((Id == 0) || (Id != id1))
                {
                    throw new ApplicationException("Invalid data.");
                }

                // Get business ID.
                for (var i = 0; i < 8; i++)
                {
                    // All eight bytes are overwritten here, so the ID bytes left in the buffer do
                    // not leak into BusinessId.
                    convertBytes[i] = encryptedData[i + 8];
                }

                BusinessId = BitConverter.ToUInt64(convertBytes, 0);

                // Get key code.
                KeyCode = data[9];

                var convertBytesPin = new byte[4];
                convertBytesPin[3] = 0;

                // Get PIN.
                for (var i = 0; i < 3; i++)
                    convertBytesPin[i] = data[i + 10];

                Pin = BitConverter.ToUInt32(convertBytesPin, 0);

                Reserved = data[13]; // Reserved.

            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Get a string representation of the ID.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            return string.Format("Version = {0}, Id = {1}, KeyCode = {2}, PIN = {3}, Business Id = {4}",
                Version, Id.ToString("X16"), KeyCode, Pin, BusinessId.ToString("X16"));
        }
    }

}

/*
 * Decodes a reader's response frame into event arguments that carry flags, an ID/media type and a
 * 64-bit UID. A derived class also reads a media count and a second 64-bit ID, but only for the
 * with-PIN response. Its list constructor runs the base constructor first, which checks the first
 * byte and the length, and then reads its extra fields from fixed offsets of the same list. Both
 * classes can also be built from plain values, and Clone uses that route to return a copy with the
 * same field values.
 */
using System;
using System.Collections.Generic;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Event arguments. ID/media data received from the reader (ID_MEDIA_READER or ID_MEDIA_AUTONOMOUS_READER device).
    /// </summary>
    public class IdMediaBaseEventArgs : EventArgs, ICloneable
    {
        /// <summary>
        /// Flags.
        /// </summary>
        public ushort Flags { get; private set; }

        /// <summary>
        /// ID/media type.
        /// </summary>
        public IdMediaType IdMediaType { get; private set; } = IdMediaType.ID_CARD_NONE;

        /// <summary>
        /// UID (64 bit).
        /// </summary>
        public ulong UId { get; private set; } = 0x0000000000000000;

        /// <summary>
        /// Constructor.
        /// </summary>
        public IdMediaBaseEventArgs()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public IdMediaBaseEventArgs(ushort flags, IdMediaType idMediaType, ulong uid) : this()
        {
            // These are plain assignments with no range or enum check; Clone passes the current
            // values back through this overload.
            IdMediaType = idMediaType;
            UId = uid;
            Flags = flags;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="responseData">Response data.</param>
        public IdMediaBaseEventArgs(List<Byte> responseData) : this()
        {
            try
            {
                // An empty list is rejected with ArgumentException in the else branch, and a null
                // list throws at the Count access itself.
                if (responseData.Count > 0)
                {
                    // The first byte selects the response kind. The cast to EnumResponseType does
                    // not validate, so a byte with no matching member falls through to the default
                    // branch.
                    var responseType = (EnumResponseType)responseData[0];

                    switch (responseType)
                    {
                        case EnumResponseType.ApsResponseScanIdMedia:
                        case EnumResponseType.ApsResponseScanIdMediaWithPin:
                            {
                                // At least 13 bytes are needed: 1 type byte, 2 flag bytes, 2
                                // media-type bytes and the 8 UID bytes at offsets 5 to 12.
                                if (responseData.Count > 12)
                                {
                                    // Flags are little-endian: bytes 0x34 and 0x12 at offsets 1
                                    // and 2 give 0x34 + 0x12 * 256 = 0x1234.
                                    Flags = (ushort)(responseData[1] + responseData[2] * 256);

                                    // A type code that is not defined in IdMediaType becomes
                                    // ID_UNKNOWN, so the property never holds an unnamed enum
                                    // value.
                                    if (Enum.IsDefined(typeof(IdMediaType), (ushort)(responseData[3] + responseData[4] * 256)))
                                        IdMediaType = (IdMediaType)(ushort)(responseData[3] + responseData[4] * 256);
                                    else
                                        IdMediaType = IdMediaType.ID_UNKNOWN;

                                    // The whole list is copied to an array for this call.
                                    // BitConverter then reads the eight bytes at offsets 5 to 12
                                    // in the machine's byte order.
                                    UId = BitConverter.ToUInt64(responseData.ToArray(), 5);
                                }
                                else
                                {
                                    throw new ArgumentException(string.Format("Invalid response data length ({0}).", responseData.Count), "responseData");
                                }

                                break;
                            }

                        default:
                            {
                                // A first byte of 0 is accepted and leaves every property at its
                                // default (flags 0, ID_CARD_NONE, UID 0). Any other unknown type
                                // throws NotSupportedException.
                                if (responseData[0] != 0)
                                {
                                    throw new NotSupportedException(string.Format("Unsupported response type ({0}).", responseData[0]));
                                }

                                break;
                            }
                    }
                }
                else
                {
                    throw new ArgumentException(string.Format("Invalid response data length ({0}).", responseData.Count), "responseData");
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Clone.
        /// </summary>
        public object Clone()
        {
            // Copies by value through the three-value constructor, since all three properties are
            // value types.
            return new IdMediaBaseEventArgs(Flags, IdMediaType, UId);
        }

        /// <summary>
        /// Get a string representation of the data.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            // Flags print as 4 zero-padded hex digits and UId as 16, so flags 0x12 prints as 0012.
            return string.Format("Flags = {0}, IdMediaType = {1}, UId = {2}", Flags.ToString("X4"), IdMediaType, UId.ToString("X16"));
        }
    }

    /// <summary>
    /// Event arguments. ID/media data received from the reader (ID_MEDIA_AUTONOMOUS_READER device).
    /// </summary>
    public class IdMediaAutonomousReaderEventArgs : IdMediaBaseEventArgs, ICloneable
    {
        /// <summary>
        /// ID (64 bit).
        /// </summary>
        public ulong Id { get; private set; } = 0x0000000000000000;

        /// <summary>
        /// Media count.
        /// </summary>
        public byte MediaCount { get; private set; } = 0;

        /// <summary>
        /// Constructor.
        /// </summary>
        public IdMediaAutonomousReaderEventArgs()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public IdMediaAutonomousReaderEventArgs(ushort flags, IdMediaType idMediaType, ulong uid, byte mediaCount, ulong Id) : base(flags, idMediaType, uid)
        {
            MediaCount = mediaCount;
            // this.Id is needed because the parameter named Id hides the property.
            this.Id = Id;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="responseData">Response data.</param>
        public IdMediaAutonomousReaderEventArgs(List<Byte> responseData) : base(responseData)
        {
            try
            {
                // The base constructor has already rejected empty lists and scan frames shorter
                // than 13 bytes. For the plain scan type or type 0, MediaCount and Id stay 0.
                var responseType = (EnumResponseType)responseData[0];

                if (responseType == EnumResponseType.ApsResponseScanIdMediaWithPin)
                {
                    // A with-PIN frame needs 22 bytes here: offset 13 for the count and offsets 14
                    // to 21 for Id. A shorter list throws from the indexer or from BitConverter.
                    MediaCount = responseData[13];
                    Id = BitConverter.ToUInt64(responseData.ToArray(), 14);
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Clone.
        /// </summary>
        public new object Clone()
        {
            // This hides the base Clone so the copy keeps MediaCount and Id. A call through a
            // variable typed as IdMediaBaseEventArgs runs the base method and returns a base
            // object without them.
            return new IdMediaAutonomousReaderEventArgs(Flags, IdMediaType, UId, MediaCount, Id);
        }

        /// <summary>
        /// Get a string representation of the data.
        /// </summary>
        /// <returns>String.</returns>
        public override string ToString()
        {
            // MediaCount prints in decimal, while both 64-bit values print as 16 hex digits.
            return string.Format("Flags = {0}, IdMediaType = {1}, UId = {2}, MediaCount = {3}, Id = {4}",
                Flags.ToString("X4"), IdMediaType, UId.ToString("X16"), MediaCount, Id.ToString("X16"));
        }
    }

}

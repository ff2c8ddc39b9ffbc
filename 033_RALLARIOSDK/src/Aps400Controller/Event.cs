/*
 * Wraps one 18-byte event record together with the address of the controller it came from, and
 * decodes fields from fixed offsets. Bytes 0 to 3 hold a big-endian seconds count, 4 the network
 * address, 6 the event type, 8 to 15 an eight-byte card code and 16 a key code. The constructors
 * copy the first 18 bytes of the input. Every decoding property reads that copy on each call, so
 * nothing is cached. The nullable DateTime and Tag are set only by callers and are independent of
 * the bytes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace RALLARIO.SDK.Aps400Controller
{
    public class Event
    {
        private byte[] _eventData = new byte[18];
        private byte _controllerAddress = 0;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _dateTime = new DateTime?();
        private object _tag = null;

        /// <summary>
        /// Reads the four bytes at startIndex most significant first and adds them as seconds to a
        /// fixed base. The base is DateTime.MinValue plus 1969 years, tagged Local and moved back a
        /// fixed eight hours, with no time-zone conversion. For example, bytes 00 00 0E 10 add 3600
        /// seconds, one hour past that base. The array must reach index startIndex + 3.
        /// </summary>
        private static DateTime DateTimeFromAPS400ControllerEventBytes(byte[] b, byte startIndex)
        {
            DateTime dateTime = System.DateTime.MinValue;
            dateTime = new DateTime(dateTime.Ticks, DateTimeKind.Local);
            dateTime = dateTime.AddYears(1969);
            DateTime local = dateTime.AddHours(-8.0);
            return local.AddSeconds((double)((uint)((int)b[(int)startIndex] << 24) + ((uint)b[(int)startIndex + 1] << 16) + ((uint)b[(int)startIndex + 2] << 8) + (uint)b[(int)startIndex + 3]));
        }

        public byte[] EventData => this._eventData;

        public byte ControllerAddress
        {
            get => this._controllerAddress;
            private set => this._controllerAddress = value;
        }

        public byte NetworkAddress => this._eventData[4];

        public DateTime LocalTime => Event.DateTimeFromAPS400ControllerEventBytes(this._eventData, (byte)0);

        /// <summary>
        /// A caller-set time, independent of the event bytes. ToString and ToShortUTCString format
        /// it with a literal Z suffix and print "-" when it is null.
        /// </summary>
        public DateTime? DateTime { get => this._dateTime; set => this._dateTime = value; }

        public EventTypes EventType => (EventTypes)this._eventData[6];

        /// <summary>
        /// The card members CardBytes, CardId and CardString return data only for these three event
        /// types.
        /// </summary>
        public bool IsCardEvent => this.EventType == EventTypes.Valid || this.EventType == EventTypes.Invalid || this.EventType == EventTypes.Unknown;

        /// <summary>
        /// Returns bytes 8 to 15 in reverse order, or null for events that are not card events.
        /// </summary>
        public byte[] CardBytes => !this.IsCardEvent ? (byte[])null : new byte[8]
        {
      this._eventData[15],
      this._eventData[14],
      this._eventData[13],
      this._eventData[12],
      this._eventData[11],
      this._eventData[10],
      this._eventData[9],
      this._eventData[8]
        };

        /// <summary>
        /// Reads bytes 8 to 15 in the host's byte order. On a little-endian host, bytes 01 02 … 08
        /// give 0x0807060504030201, the same digits as CardBytes, while CardString gives
        /// "0102030405060708". Returns 0 for non-card events, which the string methods print as
        /// "-".
        /// </summary>
        public ulong CardId => !this.IsCardEvent ? 0UL : BitConverter.ToUInt64(this._eventData, 8);

        public string CardString
        {
            get
            {
                if (!this.IsCardEvent)
                    return string.Empty;
                string cardString = string.Empty;
                for (int index = 8; index < 16; ++index)
                    cardString += this._eventData[index].ToString("X2");
                return cardString;
            }
        }

        public byte KeyCode => this._eventData[16];

        /// <summary>
        /// Copies exactly 18 bytes and ignores any bytes past index 17. A shorter array throws
        /// IndexOutOfRangeException and a null one NullReferenceException; the catch rethrows
        /// either unchanged.
        /// </summary>
        public Event(byte controllerAddress, byte[] eventData)
        {
            try
            {
                this._controllerAddress = controllerAddress;
                for (int index = 0; index < this._eventData.Length; ++index)
                    this._eventData[index] = eventData[index];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Performs the same copy from a list. A list with fewer than 18 items throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Event(byte controllerAddress, List<byte> eventData)
        {
            try
            {
                this._controllerAddress = controllerAddress;
                for (int index = 0; index < this._eventData.Length; ++index)
                    this._eventData[index] = eventData[index];
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The placeholders are out of order: NetworkAddress ({5}) prints first, padded to three
        /// digits, so 7 becomes "007". Placeholder {1} shows the event type's numeric value twice,
        /// joined by " - ".
        /// </summary>
        public override string ToString() => string.Format("NetworkAddress = {5}, LocalTime = {0}, Time = {4}, EventType = {1}, CardCode = \"{2}\", KeyCode = {3}", (object)this.LocalTime.ToString("yyyy-MM-ddTHH:mm:ss"), (object)((byte)this.EventType).ToString() + " - " + ((byte)this.EventType).ToString(), this.CardId == 0UL ? (object)"-" : (object)this.CardId.ToString("X16"), (object)this.KeyCode.ToString(), (object)(!this.DateTime.HasValue ? "-" : this.DateTime.Value.ToString("yyyy-MM-ddTHH:mm:ssZ")), (object)this.NetworkAddress.ToString("000"));

        public string ToShortLocalString() => string.Format("{0}, {1}, {2}, {3}", (object)this.LocalTime.ToString("yyyy-MM-ddTHH:mm:ss"), (object)this.EventType.ToString(), this.CardId == 0UL ? (object)"-" : (object)this.CardId.ToString("X16"), (object)this.KeyCode.ToString());

        /// <summary>
        /// Differs from ToShortLocalString only in the first field: it shows the caller-set
        /// DateTime rather than the LocalTime decoded from the bytes.
        /// </summary>
        public string ToShortUTCString() => string.Format("{0}, {1}, {2}, {3}", (object)(!this.DateTime.HasValue ? "-" : this.DateTime.Value.ToString("yyyy-MM-ddTHH:mm:ssZ")), (object)this.EventType.ToString(), this.CardId == 0UL ? (object)"-" : (object)this.CardId.ToString("X16"), (object)this.KeyCode.ToString());

        public object Tag
        {
            get => this._tag;
            set => this._tag = value;
        }

        public delegate void EventEventHandler(object sender, Event e);
    }
}

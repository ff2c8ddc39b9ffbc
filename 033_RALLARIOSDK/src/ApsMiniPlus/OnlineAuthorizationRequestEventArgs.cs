/*
 * Decodes an online authorization request received from a device into card id, PIN or rolling
 * code, key code and flags, and carries the answer back. The handler calls SetResponse or
 * SetTimedOut, and either one stamps Stop. ResponseData then packs the id, response and flags into
 * bytes to send, and ToString reports the elapsed time since Start.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using RALLARIO.SDK.ApsCommon;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public class OnlineAuthorizationRequestEventArgs : EventArgs
    {
        public ApsDeviceMiniPlus Device { get; private set; } = null;
        public ulong IdCard { get; private set; } = 0x00000000_00000000;
        public ushort Pin { get; private set; } = 0x0000;
        public ushort RollingCode { get; private set; } = 0x0000;
        public byte KeyCode { get; private set; } = 0x00;
        public bool ComparePin { get; private set; } = false;
        public bool CompareRollingCode { get; private set; } = false;
        public bool IdEnteredOnKeypad { get; private set; } = false;

        /// <summary>
        /// Set when the args object is constructed, so elapsed time counts from decoding the
        /// request.
        /// </summary>
        public DateTime Start { get; } = DateTime.UtcNow;
        /// <summary>
        /// Hides the backing field from the debugger, so only the Stop property is shown.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime? _stop = null;
        public DateTime? Stop { get => _stop; private set => _stop = value; }
        public bool TimedOut { get; private set; } = false;

		private OnlineAuthorizationResponse _onlineAuthorizationResponse = OnlineAuthorizationResponse.NotSet;
        public OnlineAuthorizationResponse OnlineAuthorizationResponse
        {
            get
            {
                return _onlineAuthorizationResponse;
            }
            private set
            {
                _onlineAuthorizationResponse = value;
            }
        }

        public bool CardAlarm { get; private set; } = false;
        public bool DuressPin { get; private set; } = false;

        /// <summary>
        /// Ten bytes in all: the 8-byte card id in BitConverter order, the response code, then a
        /// flags byte with bit 0 for card alarm and bit 1 for duress; both set gives 0x03.
        /// </summary>
        public List<byte> ResponseData
        {
            get
            {
                var bytes = new List<byte>();
                bytes.AddRange(BitConverter.GetBytes(IdCard));
                bytes.Add((byte)OnlineAuthorizationResponse);
                bytes.Add((byte)((CardAlarm ? 0x01 : 0x00) | (DuressPin ? 0x02 : 0x00)));
                return bytes;
            }
        }

        /// <summary>
        /// rxData must hold at least 12 bytes: 0..7 card id, 8..9 PIN or rolling code, 10 key code,
        /// 11 flags. A shorter array throws.
        /// </summary>
        public OnlineAuthorizationRequestEventArgs(ApsDeviceMiniPlus device, byte[] rxData)
        {
            Device = device;
            IdCard = BitConverter.ToUInt64(rxData, 0);      // id card
            KeyCode = rxData[10];                           // key code
            ComparePin = (rxData[11] & 0x01) == 0x01;       // compare pin
            IdEnteredOnKeypad = (rxData[11] & 0x02) == 0x02;// id entered on keypad
            CompareRollingCode = (rxData[11] & 0x10) == 0x10;// compare rolling code
			// Bytes 8..9 hold one value or the other. With flags byte 0x13 they are read as the
			// rolling code and Pin stays 0; with 0x03 they are read as Pin.
			if (CompareRollingCode)
				RollingCode = BitConverter.ToUInt16(rxData, 8);	// rolling code
			else
				Pin = BitConverter.ToUInt16(rxData, 8);      // pin
        }

        public void SetTimedOut()
        {
            Stop = DateTime.UtcNow;
            TimedOut = true;
        }

        public void SetResponse(OnlineAuthorizationResponse onlineAuthorizationResponse, bool cardAlarm, bool duressPin)
        {
            // TimedOut is left unchanged here, so a request marked timed out keeps TimedOut true
            // even if a response is set later.
            Stop = DateTime.UtcNow;
            CardAlarm = cardAlarm;
            DuressPin = duressPin;
            OnlineAuthorizationResponse = onlineAuthorizationResponse;
        }

        public override string ToString()
        {
            var str = $"IdCard = {IdCard.ToString("X16")}, KeyCode = {KeyCode}, ComparePin = {ComparePin}, CompareRollingCode = {CompareRollingCode}, IdEnteredOnKeypad = {IdEnteredOnKeypad}, Result = {OnlineAuthorizationResponse}, CardAlarm = {CardAlarm}, DuressPin = {DuressPin}";
            if (Stop.HasValue)
            {
                // Example: a Stop 12.5 ms after Start prints "time = 12.500 ms".
                str += $", time = {(Stop.Value - Start).TotalMilliseconds.ToString("0.000")} ms";
            }
            else
            {
                str += ", time = N/A";
            }
            return str;
        }
    }
}

/*
 * Queues broadcast commands for an APS bus and hands them to the polling code through GetRequest,
 * one per call. The public setters build address-assignment requests and append them to a list
 * that GetRequest shares under a lock and empties first-in first-out. About once a minute,
 * GetRequest instead returns a clock-sync request built from UTC plus the offset that
 * OnLocalTimeOffsetRequest supplies. A due sync takes precedence over anything queued. Replies,
 * errors and timeouts for these requests are ignored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ComponentModel;

namespace RALLARIO.SDK
{
    public class ApsDevice400Broadcast : Device
    {
        #region PROPERTIES
        /// <summary>
        /// Response timeout in milliseconds, passed to every request this class builds.
        /// </summary>
        private const int BROADCAST_RESPONSE_TIMEOUT_MILLISECONDS = 50;

        /// <summary>
        /// Time after which GetRequest issues the next clock sync; it starts one minute after
        /// construction, so the first sync is not sent at once.
        /// </summary>
        private DateTime _nextTimeSync = DateTime.UtcNow.AddMinutes(1);

        /// <summary>
        /// Nothing in this class assigns the address, so every request goes to address 0 and
        /// ToString shows #00.
        /// </summary>
        [Category("Communication")]
        [Browsable(true)]
        [Description("Gets the device hardware address.")]
        public byte Address { get; private set; } = (byte)0;

        /// <summary>
        /// Pending requests, added by the public setters and consumed in order by GetRequest; every
        /// access except the count check happens under a lock on the list itself.
        /// </summary>
        private List<MasterSlaveApsBus> _requests = new List<MasterSlaveApsBus>();
        #endregion

        #region CONSTRUCTOR
        public ApsDevice400Broadcast(LogFile logFile) : base(logFile)
        {

        }
        #endregion

        #region METHODS
        internal override MasterSlave GetRequest()
        {
            try
            {
                MasterSlaveApsBus request = null;
                var utcNow = DateTime.UtcNow;

                if (_nextTimeSync < DateTime.UtcNow)
                {
                    // The deadline is reset before the request is built, so syncs stay about one
                    // minute apart even if building throws and the exception is only logged.
                    _nextTimeSync = DateTime.UtcNow.AddMinutes(1);
                    TimeSpan localTimeOffset = OnLocalTimeOffsetRequest(utcNow);
                    // Local time is UTC shifted by the offset the owner reports for this moment;
                    // e.g. UTC 23:30 with +01:00 gives 00:30 of the next day, so day and month
                    // change as well.
                    DateTime localTime = new DateTime(utcNow.Add(localTimeOffset).Ticks, DateTimeKind.Local);

                    byte day = (byte)localTime.Day;
                    byte month = (byte)localTime.Month;
                    // The year is split into two bytes: 2024 gives 20 and 24.
                    byte yearHundreds = (byte)(localTime.Year / 100);
                    byte yearOnes = (byte)(localTime.Year % 100);
                    byte hour = (byte)localTime.Hour;
                    byte minute = (byte)localTime.Minute;
                    byte second = (byte)localTime.Second;
                    // DayOfWeek counts from Sunday as 0 to Saturday as 6.
                    byte dayOfWeek = (byte)localTime.DayOfWeek;

                    // Payload order is day, month, year hundreds, year ones, weekday, hour,
                    // minute, second, which is not the order used in the log line below.
                    request = new MasterSlaveApsBus(this, Address, 0x04, new byte[] { day, month, yearHundreds, yearOnes, dayOfWeek, hour, minute, second }.ToList(), BROADCAST_RESPONSE_TIMEOUT_MILLISECONDS, false);
                    LogFile.AddDebug(MethodBase.GetCurrentMethod(), $"#00: Time sync (YearHundreds = {yearHundreds}, YearOnes = {yearOnes}, Day = {day}, Month = {month}, Hour = {hour}, Minute = {minute}, Second = {second})");
                }

                // Queued requests are served only on calls that do not send a time sync.
                if (request == null)
                {
                    if (_requests.Count > 0)
                    {
                        lock (_requests)
                        {
                            request = _requests[0];
                            _requests.RemoveAt(0);
                        }
                    }
                }

                // Null tells the caller that nothing is pending.
                return request;
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), e);
                return null;
            }
        }

        internal override void SetResponse(MasterSlave masterSlave)
        {

        }

        internal override void CommunicationError(MasterSlave masterSlave)
        {

        }

        internal override void CommunicationTimedOut(MasterSlave masterSlave)
        {

        }
        #endregion

        #region PUBLIC METHODS
        public void SetAddress(byte address, bool emergencyFunction)
        {
            try
            {
                // Keeps the low six bits of the address (0 to 63) and sets bit 0x40 only when
                // emergencyFunction is false; e.g. address 5 gives 0x45 without the emergency
                // function and 0x05 with it.
                var newAddress = (byte)((((address & 0x3F) | (emergencyFunction ? 0x00 : 0x40))));
                lock (_requests)
                {
                    // Queued with function code 0x00 and sent on a later GetRequest call, after
                    // any time sync that is due then.
                    _requests.Add(new MasterSlaveApsBus(this, Address, 0x00, new byte[] { newAddress }.ToList(), BROADCAST_RESPONSE_TIMEOUT_MILLISECONDS, false));
                }
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), e);
            }
        }

        public void SetHwAddress(byte address, bool emergencyFunction, uint serialNumber)
        {
            try
            {
                // BitConverter uses machine byte order; on a little-endian machine indices 3 down
                // to 0 put the most significant byte first, so 0x12345678 is sent as 12 34 56 78.
                var serialNumberBytes = BitConverter.GetBytes(serialNumber);
                var newAddress = (byte)((((address & 0x3F) | (emergencyFunction ? 0x00 : 0x40)))); // Explanation: same code as above, only function code parameter changes (due to different SetAddress variants.)

                lock (_requests)
                {
                    _requests.Add(new MasterSlaveApsBus(this, Address, 0x05, new byte[] { newAddress, serialNumberBytes[3], serialNumberBytes[2], serialNumberBytes[1], serialNumberBytes[0] }.ToList(), BROADCAST_RESPONSE_TIMEOUT_MILLISECONDS, false));
                }
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), e);
            }
        }

        public void SetHwAddress(byte address, bool emergencyFunction, ulong id)
        {
            try
            {
                // Only the first four of the eight id bytes are sent, in BitConverter order; on a
                // little-endian machine that is the low 32 bits, least significant byte first.
                var idBytes = BitConverter.GetBytes(id);
                var newAddress = (byte)((((address & 0x3F) | (emergencyFunction ? 0x00 : 0x40))));

                lock (_requests)
                {
                    _requests.Add(new MasterSlaveApsBus(this, Address, 0x02, new byte[] { newAddress, idBytes[0], idBytes[1], idBytes[2], idBytes[3] }.ToList(), BROADCAST_RESPONSE_TIMEOUT_MILLISECONDS, false));
                }
            }
            catch (Exception e)
            {
                LogFile.AddException(MethodBase.GetCurrentMethod(), e);
            }
        }
        #endregion

        #region OVERRIDES
        public override string ToString()
        {
            try
            {
                // Formats the address as two digits, e.g. #00: Broadcast.
                return $"#{Address.ToString("00")}: Broadcast";
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}

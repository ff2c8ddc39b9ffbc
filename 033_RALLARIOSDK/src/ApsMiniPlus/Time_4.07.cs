/*
 * Models weekly access schedules as nested fixed-size byte records. A Time is 2 bytes (hour,
 * minute), an Interval is a start and a stop Time (4 bytes), a ScheduleDay holds two intervals (8
 * bytes), and a Schedule is an index byte followed by eight days (65 bytes). Each level's ToBytes
 * appends its children in order and FromBytes reads them back at matching offsets, so the two must
 * change together.
 */
using System;
using System.Collections.Generic;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public class Time
    {
        /// <summary>
        /// Hour 24 stands for the end of the day, and setting it also forces the minute to 0.
        /// </summary>
        public byte Hour
        {
            get => _hour;
            set
            {
                // Accepts 0..24; 25 or more throws.
                if (value >= 0x00 && value <= 0x18)
                {
                    _hour = value;
                    // Setting Hour to 24 after Minute wipes the minute: minute 10 followed by hour
                    // 24 leaves 24:00.
                    if (value == 0x18)
                        _minute = 0x00;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Hour", value, "Valid range is 0..24.");
                }
            }
        }

        public byte Minute
        {
            get => _minute;
            set
            {
                if(value >= 0x00 && value <= 0x3B)
                {
                    // While the hour is 24, any valid minute is stored as 0, so 24:30 cannot be
                    // set through the properties; values over 59 still throw.
                    if (_hour == 0x18)
                        _minute = 0x00;
                    else
                        _minute = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Minute", value, "Valid range is 0..59.");
                }
            }
        }

        #region Public operator methods

        public override string ToString()
        {
            return $"{_hour.ToString("00")}:{_minute.ToString("00")}";
        }

        #endregion

        #region Communication related methods

        /// <summary>
        /// Copies raw bytes without the range checks of the properties, so out-of-range values are
        /// stored as received; the list indexer throws if fewer than two bytes remain.
        /// </summary>
        internal void FromBytes(int startIndex, List<byte> bytes)
        {
            try
            {
                _hour = bytes[startIndex];
                _minute = bytes[startIndex + 1];
            }
            catch
            {
                throw;
            }
        }

        internal List<byte> ToBytes()
        {
            return new List<byte>
            {
                _hour,
                _minute
            };
        }
        #endregion

        #region Private fields

        private byte _hour = 0x00;
        private byte _minute = 0x00;

        #endregion
    }

    public class Interval
    {
        public Time Start = new Time();
        public Time Stop = new Time();

        #region Public operator methods

        public override string ToString()
        {
            return $"{Start} - {Stop}";
        }

        #endregion

        #region Communication related methods

        internal void FromBytes(int startIndex, List<byte> bytes)
        {
            try
            {
                Start.FromBytes(startIndex, bytes);
                // Stop follows the 2 bytes of Start.
                Stop.FromBytes(startIndex + 2, bytes);
            }
            catch
            {
                throw;
            }
        }

        internal List<byte> ToBytes()
        {
            var bytes = new List<byte>();
            bytes.AddRange(Start.ToBytes());
            bytes.AddRange(Stop.ToBytes());
            return bytes;
        }
        #endregion
    }

    public class ScheduleDay
    {
        public Interval Interval_00 = new Interval();
        public Interval Interval_01 = new Interval();

        #region Public operator methods

        public override string ToString()
        {
            return $"{Interval_00}, {Interval_01}";
        }

        #endregion

        #region Communication related methods

        internal void FromBytes(int startIndex, List<byte> bytes)
        {
            try
            {
                Interval_00.FromBytes(startIndex, bytes);
                // The second interval starts after the 4 bytes of the first.
                Interval_01.FromBytes(startIndex + 4, bytes);
            }
            catch
            {
                throw;
            }
        }

        internal List<byte> ToBytes()
        {
            var bytes = new List<byte>();
            bytes.AddRange(Interval_00.ToBytes());
            bytes.AddRange(Interval_01.ToBytes());
            return bytes;
        }
        #endregion
    }

    public class Schedule
    {
        public byte Index { get; set; } = 0x00;
        public ScheduleDay Monday = new ScheduleDay();
        public ScheduleDay Tuesday = new ScheduleDay();
        public ScheduleDay Wednesday = new ScheduleDay();
        public ScheduleDay Thursday = new ScheduleDay();
        public ScheduleDay Friday = new ScheduleDay();
        public ScheduleDay Saturday = new ScheduleDay();
        public ScheduleDay Sunday = new ScheduleDay();
        public ScheduleDay Holiday = new ScheduleDay();

        #region Public operator methods

        public override string ToString()
        {
            return $"Schedule (Index = {Index}, Monday = {Monday}, Tuesday = {Tuesday}, Wednesday = {Wednesday}, Thursday = {Thursday}, Friday = {Friday}, Saturday = {Saturday}, Sunday = {Sunday}, Holiday = {Holiday})";
        }

        #endregion

        #region Static methods

        /// <summary>
        /// Builds a schedule that is open all day on every weekday and on holidays: each day's
        /// first interval runs 00:00 - 24:00 and the second stays 00:00 - 00:00.
        /// </summary>
        public static Schedule GetAlwaysValid(byte index)
        {
            var schedule = new Schedule();
            schedule.Index = index;

            // Only the stop hour needs setting, since a new Time starts at 00:00.
            schedule.Monday.Interval_00.Stop.Hour = 0x18;
            schedule.Tuesday.Interval_00.Stop.Hour = 0x18;
            schedule.Wednesday.Interval_00.Stop.Hour = 0x18;
            schedule.Thursday.Interval_00.Stop.Hour = 0x18;
            schedule.Friday.Interval_00.Stop.Hour = 0x18;
            schedule.Saturday.Interval_00.Stop.Hour = 0x18;
            schedule.Sunday.Interval_00.Stop.Hour = 0x18;
            schedule.Holiday.Interval_00.Stop.Hour = 0x18;

            return schedule;
        }

        #endregion

        #region Communication related methods

        /// <summary>
        /// Day offsets are 1 + 8 * n: Monday at 0x01, Tuesday at 0x09, up to Holiday at 0x39 (57),
        /// whose 8 bytes end at offset 64. The list must therefore hold 65 bytes from startIndex.
        /// </summary>
        internal void FromBytes(int startIndex, List<byte> bytes)
        {
            try
            {
                Index = bytes[startIndex];
                Monday.FromBytes(startIndex + 0x01, bytes);
                Tuesday.FromBytes(startIndex + 0x09, bytes);
                Wednesday.FromBytes(startIndex + 0x11, bytes);
                Thursday.FromBytes(startIndex + 0x19, bytes);
                Friday.FromBytes(startIndex + 0x21, bytes);
                Saturday.FromBytes(startIndex + 0x29, bytes);
                Sunday.FromBytes(startIndex + 0x31, bytes);
                Holiday.FromBytes(startIndex + 0x39, bytes);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Writes Index, then Monday through Sunday, then Holiday, in the same order FromBytes
        /// reads them: 65 bytes in all.
        /// </summary>
        internal List<byte> ToBytes()
        {
            var bytes = new List<byte>();
            bytes.Add(Index);
            bytes.AddRange(Monday.ToBytes());
            bytes.AddRange(Tuesday.ToBytes());
            bytes.AddRange(Wednesday.ToBytes());
            bytes.AddRange(Thursday.ToBytes());
            bytes.AddRange(Friday.ToBytes());
            bytes.AddRange(Saturday.ToBytes());
            bytes.AddRange(Sunday.ToBytes());
            bytes.AddRange(Holiday.ToBytes());
            return bytes;
        }

        #endregion
    }
}

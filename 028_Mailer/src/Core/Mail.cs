/*
 * Represents one mail as plain values plus a packed Flags integer that several boolean and enum
 * properties read and write as bit fields: bit 1 Deleted, bit 2 Sent, bits 4 and 8 together the
 * Priority, bit 16 AnyTaskFailed and bit 32 Sending. Each of those properties only touches its own
 * bits, so they can be set in any order without disturbing one another, and Flags exposes the raw
 * combined value. One constructor takes that raw value directly, while the other builds it from
 * separate deleted, sent and priority arguments.
 */
using System;

namespace Mailer.Core
{
    public class Mail
    {
        private int _idMail;
        private string _sender = string.Empty;
        private string _subject = string.Empty;
        private byte[] _body;
        private int _format;
        private int _flags;
        /// <summary>
        /// Both dates default to the local time at which the object is created, unless a
        /// constructor argument or setter replaces them.
        /// </summary>
        private DateTime _dateTimeInsert = DateTime.Now;
        private DateTime _dateTimeSendAt = DateTime.Now;

        public int IdMail
        {
            get
            {
                return _idMail;
            }
            set
            {
                _idMail = value;
            }
        }

        public string Sender
        {
            get
            {
                return _sender;
            }
            set
            {
                _sender = value;
            }
        }
        public string Subject
        {
            get
            {
                return _subject;
            }
            set
            {
                _subject = value;
            }
        }

        public byte[] Body
        {
            get
            {
                return _body;
            }
            set
            {
                _body = value;
            }
        }

        public int Format
        {
            get
            {
                return _format;
            }
            set
            {
                _format = value;
            }
        }

        public int Flags
        {
            get
            {
                return _flags;
            }
            set
            {
                _flags = value;
            }
        }

        public bool Deleted
        {
            get
            {
                return (_flags & 1) == 1;
            }
            set
            {
                if (value)
                {
                    _flags = _flags | 1;
                }
                else
                {
                    _flags = _flags & ~1;
                }
            }
        }

        public bool Sent
        {
            get
            {
                return (_flags & 2) == 2;
            }
            set
            {
                if (value)
                {
                    _flags = _flags | 2;
                }
                else
                {
                    _flags = _flags & ~2;
                }
            }
        }

        /// <summary>
        /// Bits 4 and 8 form a two-bit field whose masked value equals the matching Priority enum
        /// value, so the four levels map one-to-one; for example Flags 6 masks to 4 and reads as
        /// Low.
        /// </summary>
        public Priority Priority
        {
            get
            {
                switch (_flags & 12)
                {
                    case 4:
                        return Priority.Low;
                    case 8:
                        return Priority.High;
                    case 12:
                        return Priority.Highest;
                    default:
                        return Priority.Lowest;
                }
            }
            set
            {
                // Clear the priority
                _flags = _flags & ~12;
                // After the clear, Lowest and any value not listed in the switch add no bits, so
                // they read back as Lowest; for example Flags 6 set to Highest becomes 2 after the
                // clear, then 14.
                switch (value)
                {
                    case Priority.Low:
                        _flags = _flags | 4;
                        break;
                    case Priority.High:
                        _flags = _flags | 8;
                        break;
                    case Priority.Highest:
                        _flags = _flags | 12;
                        break;
                }
            }
        }

        public bool AnyTaskFailed
        {
            get
            {
                return (_flags & 16) == 16;
            }
            set
            {
                // The comparison skips the write when the bit already matches; the outcome is the
                // same as setting or clearing unconditionally.
                if (AnyTaskFailed != value)
                {
                    if (value)
                        _flags = _flags | 16;
                    else
                        _flags = _flags & ~16;
                }
            }
        }

        public bool Sending
        {
            get
            {
                return (_flags & 32) == 32;
            }
            set
            {
                if (Sending != value)
                {
                    if (value)
                        _flags = _flags | 32;
                    else
                        _flags = _flags & ~32;
                }
            }
        }

        public DateTime DateTimeInsert
        {
            get
            {
                return _dateTimeInsert;
            }
            set
            {
                _dateTimeInsert = value;
            }
        }

        public DateTime DateTimeSendAt
        {
            get
            {
                return _dateTimeSendAt;
            }
            set
            {
                _dateTimeSendAt = value;
            }
        }

        public Mail()
        {
            return;
        }

        /// <summary>
        /// Copies flags verbatim, so every bit, including ones with no property here, survives as
        /// given; it is assigned last, but nothing before it depends on it.
        /// </summary>
        public Mail(int idMail, string sender, string subject, byte[] body, int format, int flags, DateTime dateTimeInsert, DateTime dateTimeSendAt)
            : this()
        {
            _idMail = idMail;
            _sender = sender;
            _subject = subject;
            _body = body;
            _format = format;
            _dateTimeInsert = dateTimeInsert;
            _dateTimeSendAt = dateTimeSendAt;
            _flags = flags;
        }

        /// <summary>
        /// Flags starts at 0 here and is built through the Deleted, Sent and Priority setters, so
        /// the AnyTaskFailed and Sending bits always come out cleared.
        /// </summary>
        public Mail(int idMail, string sender, string subject, byte[] body, int format,
                    DateTime dateTimeInsert, DateTime dateTimeSendAt, bool deleted, bool sent, Mailer.Core.Priority priority)
            : this()
        {
            _idMail = idMail;
            _sender = sender;
            _subject = subject;
            _body = body;
            _format = format;
            _dateTimeInsert = dateTimeInsert;
            _dateTimeSendAt = dateTimeSendAt;
            Deleted = deleted;
            Sent = sent;
            Priority = priority;
        }
    }
}

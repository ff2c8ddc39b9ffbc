/*
 * Represents one task record tying a mail id and a person id to a recipient address, an attempt
 * count and the time of the last attempt, with status packed into a Flags integer. It uses the
 * same bit positions as Mail: bit 1 Deleted, bit 2 Sent, bits 4 and 8 the Priority, and bit 16,
 * here named Failed. No property reads bit 32, though the raw Flags value keeps it. Like Mail, one
 * constructor takes raw flags and the other builds them from separate arguments.
 */
using System;

namespace Mailer.Core
{
    public class Task
    {
        private int _idTask;
        private int _id_Mail;
        private int _id_Person;
        /// <summary>
        /// A plain counter that this class never changes on its own; only a constructor or the
        /// setter gives it a value.
        /// </summary>
        private int _attempt;
        /// <summary>
        /// Nullable, and stays null unless a constructor or the setter provides a time.
        /// </summary>
        private DateTime? _lastAttempt;

        private int _flags;

        public int IdTask
        {
            get
            {
                return _idTask;
            }
            set
            {
                _idTask = value;
            }
        }

        public int Id_Mail
        {
            get
            {
                return _id_Mail;
            }
            set
            {
                _id_Mail = value;
            }
        }

        public int Id_Person
        {
            get
            {
                return _id_Person;
            }
            set
            {
                _id_Person = value;
            }
        }

        public int Attempt
        {
            get
            {
                return _attempt;
            }
            set
            {
                _attempt = value;
            }
        }

        public DateTime? LastAttempt
        {
            get
            {
                return _lastAttempt;
            }
            set
            {
                _lastAttempt = value;
            }
        }

        public Task()
        {
            return;
        }

        public Task(int idTask, int id_Mail, int id_Person, int attempt, DateTime? lastAttempt, int flags)
            : this()
        {
            _idTask = idTask;
            _id_Mail = id_Mail;
            _id_Person = id_Person;
            _attempt = attempt;
            _lastAttempt = lastAttempt;
            _flags = flags;
        }

        /// <summary>
        /// Flags starts at 0 and is built only through the Deleted, Sent, Failed and Priority
        /// setters, so no other bit is set by this constructor.
        /// </summary>
        public Task(int idTask, int id_Mail, int id_Person, int attempt, DateTime? lastAttempt,
                    bool deleted, bool sent, bool failed, Mailer.Core.Priority priority)
            : this()
        {
            _idTask = idTask;
            _id_Mail = id_Mail;
            _id_Person = id_Person;
            _attempt = attempt;
            _lastAttempt = lastAttempt;
            Deleted = deleted;
            Sent = sent;
            Failed = failed;
            Priority = priority;
        }

        /// <summary>
        /// Neither constructor sets the address, so it stays empty until assigned directly.
        /// </summary>
        public string To { get; set; } = string.Empty;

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

        public bool Failed
        {
            get
            {
                return (_flags & 16) == 16;
            }
            set
            {
                if (value)
                {
                    _flags = _flags | 16;
                }
                else
                {
                    _flags = _flags & ~16;
                }
            }
        }

        public Priority Priority
        {
            get
            {
                // The masked bits 4 and 8 equal the Priority enum values, so for example Flags 14
                // masks to 12 and reads as Highest while Sent stays true.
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
                // After clearing, Lowest and any value outside the listed cases leave both bits
                // clear, so they read back as Lowest.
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
    }
}

/*
 * Holds one status record of a contract: its own database id, the ids of its contract and person,
 * a status value, a timestamp, a description and an integer flag word. Every data setter compares
 * the new value with the stored one and sets Changed only when they differ, so assigning the same
 * value leaves the record clean. Changed is a plain flag that nothing here resets, so a caller
 * that stores the record has to set it back to false itself. Deleted is a view of bit 0x1 of
 * Flags, and ToString lists all fields in declaration order.
 */
using System;
using System.Globalization;

namespace SelriVex.Mailing
{
    /// <summary>
    /// Status smlouvy pro EHS
    /// </summary>
    public class EHSContractStatus
    {
        /// <summary>
        /// Dirty flag that starts false, so a new status counts as unchanged until a setter stores
        /// a different value.
        /// </summary>
        private bool _changed = false;
        private int _id;
        private int _id_EHSContract;
        private int _id_Person;
        private EHSStatuses _ehsStatus;
        private DateTime _dateTime = DateTime.Now;
        private string _description = string.Empty;
        private int _flags;

        /// <summary>
        /// Zmena
        /// </summary>
        public bool Changed
        {
            get
            {
                return _changed;
            }
            set
            {
                // Only stores the value; no event is raised and no other field depends on it.
                if (_changed != value)
                {
                    _changed = value;                   
                }
            }
        }
        /// <summary>
        /// Id v databazi
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Id smlouvy v databazi
        /// </summary>
        public int Id_EHSContract
        {
            get
            {
                return _id_EHSContract;
            }
            set
            {
                if (_id_EHSContract != value)
                {
                    _id_EHSContract = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Id subjektu, ke kteremu se status vaze
        /// </summary>
        public int Id_Person
        {
            get
            {
                return _id_Person;
            }
            set
            {
                if (_id_Person != value)
                {
                    _id_Person = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Stav
        /// </summary>
        public EHSStatuses EHSStatus
        {
            get { return _ehsStatus; }
            set 
            {
                if (_ehsStatus != value)
                {
                    _ehsStatus = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Datum a cas
        /// </summary>
        public DateTime DateTime
        {
            get { return _dateTime; ;}
            set 
            {
                if (_dateTime != value)
                {
                    _dateTime = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Popis
        /// </summary>
        public string Description
        {
            get { return _description; }
            set 
            {
                // String inequality compares contents, so assigning an equal string from another
                // source does not mark the record changed; null and empty count as different.
                if (_description != value)
                {
                    _description = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Flagy
        /// </summary>
        public int Flags
        {
            get { return _flags; }
            set
            {
                if (_flags != value)
                {
                    _flags = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Mazany objekt
        /// </summary>
        public bool Deleted
        {
            get
            {
                // Tests only the lowest bit: Flags 6 gives false and Flags 7 gives true.
                return (_flags & 0x1) == 1;
            }
            set
            {
                if (value)
                {
                    // Goes through the Flags setter so Changed is set, but if the bit is already
                    // set the value is equal and the record stays clean, e.g. Flags 7 stays 7.
                    Flags |= 0x1;
                }
                else
                {
                    Flags &= ~0x1;
                }
            }
        }

        /// <summary>
        /// Jednoznacny informacni text
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The timestamp uses a fixed sortable pattern with the invariant culture, so the text
            // does not depend on the current culture; the status appears by its enum name and the
            // description is quoted as stored.
            return string.Format("{0}, {1}, {2}, {3}, \"{4}\", \"{5}\", \"{6}\", {7}", GetType().Name, this._id, this._id_EHSContract, this._id_Person, this._ehsStatus, this._dateTime.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture), this._description, this._flags); 
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public EHSContractStatus() { }
    }
}

/*
 * Describes a fixed workplace with id, name, description, flags, a user Tag and an internal list
 * of person links, and supplies the text shown for it in combo boxes. The change flag starts true,
 * so every new instance, including one built with the full constructor, counts as changed until a
 * caller sets Changed to false. The data setters write the field directly and set the flag only
 * when the value differs; Changed raises no event and its setter just stores the value. The flag
 * word carries the deleted mark, which IsDeleted reads but nothing here writes.
 */
using System;
using System.Collections.Generic;
using VallaFen.Core;

namespace SelriVex.Mailing
{
    /// <summary>
    /// Trida popisujici pevny pracovni objekt
    /// </summary>
    public class IDAttendantWorkplace
    {
        #region vnitrni promenne

        private int _id;
        private string _name = string.Empty;
        private string _description = string.Empty;
        /// <summary>
        /// Starts as an empty list; replacing it or editing its items does not touch the change
        /// flag.
        /// </summary>
        private List<Link> _id_PersonList = new List<Link>();
        private int _flags = 0;
        private object _tag;
        /// <summary>
        /// True from the start, so a fresh workplace is treated as changed even before any setter
        /// runs.
        /// </summary>
        private bool _changed = true;

        #endregion vnitrni promenne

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
                if (this._id != value)
                {
                    this._id = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Nazev
        /// </summary>
        public string Name
        {
            get { return _name; ;}
            set 
            {
                if (value != _name)
                {
                    _name = value;
                    _changed = true;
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
                if (value != _description)
                {
                    _description = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Seznam Id_Person
        /// </summary>
        internal List<Link> Id_PersonList
        {
            get { return _id_PersonList; }
            set { _id_PersonList = value; }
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
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Mazany
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                // Read-only view of bit 0x1; to mark or clear it a caller must set Flags.
                return (_flags & 0x1) == 1;
                
            }
        }
        /// <summary>
        /// Zmena
        /// </summary>
        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        /// <summary>
        /// Uzivatelsky objekt
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }

        /// <summary>
        /// Konstruktor pro osobu AttendantDesk
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="flags"></param>
        public IDAttendantWorkplace(int id, string name, string description, int flags)
            : this()
        {
            this._id = id;
            this._name = name;
            this._description = description;
            this._flags = flags;
        }

        /// <summary>
        /// Text pro comboboxy
        /// </summary>
        /// <returns></returns>
        public string ComboBoxString
        {
            // Returns the same text as ToString, for controls that bind to a property.
            get { return ToString(); }
        }

        /// <summary>
        /// Pro comboboxy
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Null, empty or blank descriptions fall back to the bare name; otherwise Name "Hall"
            // with Description "north" gives "Hall (north)".
            if(string.IsNullOrWhiteSpace(this.Description))
            {
                return this.Name;
            }
            return string.Format("{0} ({1})", this.Name, this.Description);
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public IDAttendantWorkplace() : base()
        {
        }
    }
}

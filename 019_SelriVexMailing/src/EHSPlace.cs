/*
 * Holds a named place record with a database id, description, flag word and a free Tag reference,
 * and reports edits through the OnChanged event. Each data setter stores a differing value and
 * then sets Changed to true, and the Changed setter raises OnChanged only when the flag goes from
 * false to true. As a result, only the first edit after a reset raises the event, and later edits
 * are silent until a caller sets Changed back to false. The full constructor writes the fields
 * directly, so a newly built place starts unchanged and raises nothing.
 */
using System;

namespace SelriVex.Mailing
{
    /// <summary>
    /// EHS objekt stavby
    /// </summary>
    public class EHSPlace
    {
        private string _name = string.Empty;
        private string _description = string.Empty;
        private bool _changed = false;
        private int _id;
        private int _flags = 0;
        private object _tag;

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
                if (_changed != value)
                {
                    _changed = value;
                    if (_changed)
                    {
                        // Checked for null because the event has no subscribers until a handler is
                        // attached; setting Changed to false never raises it.
                        if (OnChanged != null)
                            OnChanged(this, EventArgs.Empty);
                    }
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
                if (this._id != value)
                {
                    this._id = value;
                    Changed = true;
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
                if (value != _description)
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
        /// Jednoznacny informacni text
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Lists type name, id, quoted name and description, and the flag word, e.g. EHSPlace,
            // 3, "Hall", "", 0.
            return string.Format("{0}, {1}, \"{2}\", \"{3}\", {4}", GetType().Name, this._id, this._name, this._description, this._flags);
        }

        /// <summary>
        /// Vyvola se pri zmene dat v objektu
        /// </summary>
        public event System.EventHandler OnChanged;

        /// <summary>
        /// Mazany objekt
        /// </summary>
        public bool Deleted
        {
            get
            {
                return (_flags & 0x1) == 1;
            }
            set
            {
                if (value)
                {
                    // Routed through Flags, so setting the deleted bit counts as an edit and can
                    // raise OnChanged.
                    Flags |= 0x1;
                }
                else
                {
                    Flags &= ~0x1;
                }
            }
        }

        /// <summary>
        /// Uzivatelsky objekt
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            // Tag is not tracked data: assigning it neither sets Changed nor raises the event.
            set { _tag = value; }
        }

        /// <summary>
        /// Klonuje objekt
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // MemberwiseClone makes a shallow copy: the clone shares the Tag object and also
            // copies the event's delegate field, so handlers attached to the original are also
            // called on the clone's first change.
            return MemberwiseClone();
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="flags"></param>
        public EHSPlace(int id, string name, string description, int flags)
            : this()
        {
            this._id = id;
            this._name = name;
            this._description = description;
            this._flags = flags;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public EHSPlace() { }

      
    }
}

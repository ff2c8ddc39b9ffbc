/*
 * Holds one room's number, options, FKO and flags plus a list of access groups, with a Changed
 * mark of its own instead of EHSItem's. Each scalar setter sets Changed only when the value
 * differs. Changed starts true and the constructor does not reset it, so a room built from stored
 * values counts as changed until a caller sets it to false.
 */
using System.Collections.Generic;

namespace VallaFen.Core
{
    /// <summary>
    /// A hotel room (table Pokoje) with the access groups its guests receive (PokojeSkupiny).
    /// </summary>
    public class IDPokoj
    {
        private int _id;
        private string _number = "";
        private string _options = "";
        private string _fko = "";
        private int _flags;

        public IDPokoj(int id, string number, string options, string fko, int flags)
        {
            _id = id;
            _number = number;
            _options = options;
            _fko = fko;
            _flags = flags;
        }

        public int Id { get { return _id; } set { if (_id != value) { _id = value; Changed = true; } } }
        public string Number { get { return _number; } set { if (_number != value) { _number = value; Changed = true; } } }
        public string Options { get { return _options; } set { if (_options != value) { _options = value; Changed = true; } } }
        public string FKO { get { return _fko; } set { if (_fko != value) { _fko = value; Changed = true; } } }
        public int Flags { get { return _flags; } set { if (_flags != value) { _flags = value; Changed = true; } } }
        /// <summary>
        /// Not tracked: adding or removing groups leaves Changed as it is.
        /// </summary>
        public List<IDAccessGroup> Groups { get; } = new List<IDAccessGroup>();
        public bool Changed { get; set; } = true;

        public override string ToString()
        {
            return _number;
        }
    }
}

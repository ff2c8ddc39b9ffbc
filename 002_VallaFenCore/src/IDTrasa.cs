/*
 * Holds routes, the access groups placed on them and list types that gather both. IDTrasa marks
 * itself changed when its id, name, order or flags get a different value, but not when Groups or
 * AttendantWorkplaces are edited or replaced. IDTrasaSkupina ties one group to a route by their
 * ids and carries a display name.
 */
using System.Collections.Generic;

namespace VallaFen.Core
{
    /// <summary>
    /// A route (table Trasy): an ordered path with the access groups and attendant workplaces on it.
    /// </summary>
    public class IDTrasa
    {
        private int _id;
        private string _name = "";
        private int _order;
        private int _flags;

        /// <summary>
        /// Fields are set directly, so a new route starts with Changed true from its initializer.
        /// </summary>
        public IDTrasa(int id, string name, int order, int flags)
        {
            _id = id;
            _name = name;
            _order = order;
            _flags = flags;
        }

        public int Id { get { return _id; } set { if (_id != value) { _id = value; Changed = true; } } }
        public string Name { get { return _name; } set { if (_name != value) { _name = value; Changed = true; } } }
        public int Order { get { return _order; } set { if (_order != value) { _order = value; Changed = true; } } }
        public int Flags { get { return _flags; } set { if (_flags != value) { _flags = value; Changed = true; } } }
        /// <summary>
        /// Each route gets its own empty list, so it is never null unless a caller assigns null.
        /// </summary>
        public IDTrasaSkupinaList Groups { get; set; } = new IDTrasaSkupinaList();
        public List<IDAttendantWorkplace> AttendantWorkplaces { get; set; } = new List<IDAttendantWorkplace>();
        /// <summary>
        /// Only the four setters above raise this; nothing here clears it.
        /// </summary>
        public bool Changed { get; set; } = true;

        public override string ToString()
        {
            return _name;
        }
    }

    public class IDTrasaList : List<IDTrasa>
    {
    }

    /// <summary>
    /// An access group on a route (table TrasySkupiny).
    /// </summary>
    public class IDTrasaSkupina
    {
        public IDTrasaSkupina(int idTrasa, int idSkupina, string name)
        {
            IDTrasa = idTrasa;
            IDSkupina = idSkupina;
            Name = name;
        }

        public int IDTrasa { get; set; }
        public int IDSkupina { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }

    public class IDTrasaSkupinaList : List<IDTrasaSkupina>
    {
        /// <summary>
        /// The first entry for this access group, or null.
        /// </summary>
        public IDTrasaSkupina ContainsGroupID(int idSkupina)
        {
            return Find(s => s.IDSkupina == idSkupina);
        }
    }
}

/*
 * Holds a rentable item and an item type, each with a plain Changed mark that its setters set when
 * a value differs and that only callers clear. Neither has a value constructor and both start with
 * Changed true, so an object filled through its setters stays changed until a caller resets it.
 * Only the item can be cloned, and the clone carries its Changed mark and display texts.
 */
using System;

namespace VallaFen.Core
{
    /// <summary>
    /// A rentable item (table Prostredek), optionally lent to a person.
    /// </summary>
    public class IDProstredek : ICloneable
    {
        private int _id;
        private int _id_Osoba;
        private int _id_TypProstredku;
        private string _nazev = "";
        private string _popis = "";
        private int _flags;

        public int Id { get { return _id; } set { if (_id != value) { _id = value; Changed = true; } } }
        public int Id_Osoba { get { return _id_Osoba; } set { if (_id_Osoba != value) { _id_Osoba = value; Changed = true; } } }
        public int Id_TypProstredku { get { return _id_TypProstredku; } set { if (_id_TypProstredku != value) { _id_TypProstredku = value; Changed = true; } } }
        public string Nazev { get { return _nazev; } set { if (_nazev != value) { _nazev = value; Changed = true; } } }
        public string Popis { get { return _popis; } set { if (_popis != value) { _popis = value; Changed = true; } } }
        public int Flags { get { return _flags; } set { if (_flags != value) { _flags = value; Changed = true; } } }
        /// <summary>
        /// Starts true and no setter here ever clears it.
        /// </summary>
        public bool Changed { get; set; } = true;

        /// <summary>
        /// Display texts of the person and the item type, filled by the dialog that lists the items.
        /// </summary>
        public string PersonText { get; set; } = "";
        public string TypeText { get; set; } = "";

        public object Clone()
        {
            // Every field is a value type or a string, so the copy can be edited without touching
            // the original; it starts with the original's Changed value and display texts.
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return _nazev;
        }
    }

    /// <summary>
    /// A type of rentable item (table TypProstredku).
    /// </summary>
    public class IDTypProstredku
    {
        private int _id;
        private string _nazev = "";
        private int _flags;

        public int Id { get { return _id; } set { if (_id != value) { _id = value; Changed = true; } } }
        public string Nazev { get { return _nazev; } set { if (_nazev != value) { _nazev = value; Changed = true; } } }
        public int Flags { get { return _flags; } set { if (_flags != value) { _flags = value; Changed = true; } } }
        /// <summary>
        /// Starts true, so a newly built type counts as changed until a caller resets it.
        /// </summary>
        public bool Changed { get; set; } = true;

        public override string ToString()
        {
            return _nazev;
        }
    }
}

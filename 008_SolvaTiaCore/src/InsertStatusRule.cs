/*
 * Holds one configurable rule for inserting attendance records. The rule pairs a current, a new
 * and an inserted status with a time interval, a delta and a bit-flag field. Every property setter
 * stores the value only when it differs and then sets Changed, which raises OnChanged only on a
 * false-to-true switch. The three boolean properties are views over single bits of Flags and write
 * back through Flags, so they take part in change tracking too.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using RALLARIO.XmlLoadSave;

namespace SolvaTia.Core {
   /// <summary>
   /// Pravidlo pro vkladani zaznamu:
   /// je dan aktualni stav v cyklu, novy stav (jaky chci nastavit), cas, o jaky posunu nastaveni (-/+ minuty);
   /// stav (case) ovsem nemuze spadnout pred posledni zaznam
   /// </summary>
   public class InsertStatusRule {

      public InsertStatusRule() {
      }

      /// <summary>
      /// A new rule starts with Changed true, so OnChanged stays silent until someone sets Changed
      /// to false. After that the next edit raises it once, and further edits raise nothing until
      /// it is cleared again. Setting Changed to false never raises the event.
      /// </summary>
      public bool Changed {
         get { return _changed; }
         set {
            if (_changed != value) {
               _changed = value;
               // Both operands of the non-short-circuit & are evaluated; the event fires only when
               // a handler is attached and the new value is true.
               if (OnChanged != null & value)
                  this.OnChanged(this, EventArgs.Empty);
            }
         }
      }

      public event EventHandler OnChanged;

      /// <summary>
      /// Assigns the fields directly, bypassing the setters, so no OnChanged is raised and Changed
      /// keeps its initial true.
      /// </summary>
      public InsertStatusRule(int id, int idStatusCurrent, int idStatusNew, int idStatusInsert, string name, int intervalStart,
          int intervalStop, int delta, int flags)
         : this() {
         _id = id;
         _idStatusCurrent = idStatusCurrent;
         _idStatusNew = idStatusNew;
         _idStatusInsert = idStatusInsert;
         _name = name;
         _intervalStart = intervalStart;
         _intervalStop = intervalStop;
         _delta = delta;
         _flags = flags;
      }

      private bool _changed = true;

      private int _id;

      [XmlSerializable()]
      public int Id {
         get { return _id; }
         set {
            if (_id != value) {
               _id = value;
               Changed = true;
            }
         }
      }

      private int _idStatusCurrent;

      [XmlSerializable()]
      public int IdStatusCurrent {
         get { return _idStatusCurrent; }
         set {
            if (_idStatusCurrent != value) {
               _idStatusCurrent = value;
               Changed = true;
            }
         }
      }

      private int _idStatusNew;

      [XmlSerializable()]
      public int IdStatusNew {
         get { return _idStatusNew; }
         set {
            if (_idStatusNew != value) {
               _idStatusNew = value;
               Changed = true;
            }
         }
      }

      private int _idStatusInsert;

      [XmlSerializable()]
      public int IdStatusInsert {
         get { return _idStatusInsert; }
         set {
            if (_idStatusInsert != value) {
               _idStatusInsert = value;
               Changed = true;
            }
         }
      }

      private string _name = String.Empty;

      [XmlSerializable()]
      public string Name {
         get { return _name; }
         set {
            if (_name != value) {
               _name = value;
               Changed = true;
            }
         }
      }

      private int _intervalStart;

      [XmlSerializable()]
      public int IntervalStart {
         get { return _intervalStart; }
         set {
            if (_intervalStart != value) {
               _intervalStart = value;
               Changed = true;
            }
         }
      }

      /// <summary>
      /// The default of 24 * 60 = 1440, together with IntervalStart 0, spans the full count of
      /// minutes in a day.
      /// </summary>
      private int _intervalStop = 24 * 60;

      [XmlSerializable()]
      public int IntervalStop {
         get { return _intervalStop; }
         set {
            if (_intervalStop != value) {
               _intervalStop = value;
               Changed = true;
            }
         }
      }


      private int _delta;

      [XmlSerializable()]
      public int Delta {
         get { return _delta; }
         set {
            if (_delta != value) {
               _delta = value;
               Changed = true;
            }
         }
      }

      /// <summary>
      /// Flags : 0x1 platnost od pristiho dne,
      /// </summary>
      private int _flags;

      [XmlSerializable()]
      public int Flags {
         get { return _flags; }
         set {
            if (_flags != value) {
               _flags = value;
               Changed = true;
            }
         }
      }

      /// <summary>
      /// Bit 0x1 of Flags. Example: Flags 5 (0x1 | 0x4) reads as true, and setting it to false
      /// stores 5 &amp; ~0x1 = 4 through Flags, which marks Changed.
      /// </summary>
      public bool ValidFromNextDay {
         get {
            return (_flags & 0x1) == 0x1;
         }
         set {
            // The early comparison means that setting the bit to the value it already has touches
            // neither Flags nor Changed.
            if (ValidFromNextDay != value) {
               if (value)
                  Flags = Flags | 0x1;
               else
                  Flags = Flags & ~0x1;
            }
         }
      }

      /// <summary>
      /// pri ukladani pripocte k vkladanemu casu delta
      /// </summary>
      public bool AddDeltaToNewEventTime {
         // Bit 0x2 of Flags, set and cleared the same way as ValidFromNextDay, leaving the other
         // bits untouched.
         get {
            return (_flags & 0x2) == 0x2;
         }
         set {
            if (AddDeltaToNewEventTime != value) {
               if (value)
                  Flags = Flags | 0x2;
               else
                  Flags = Flags & ~0x2;
            }
         }
      }

      /// <summary>
      /// Bit 0x4 of Flags; same read and write pattern as the other two flag properties.
      /// </summary>
      public bool BoundToFolders {
         get {
            return (_flags & 0x4) == 0x4;
         }
         set {
            if (BoundToFolders != value) {
               if (value)
                  Flags = Flags | 0x4;
               else
                  Flags = Flags & ~0x4;
            }
         }
      }

      /// <summary>
      /// The list is not change-tracked: adding to it, removing from it or replacing it through the
      /// setter leaves Changed as it is, and the setter stores whatever reference it gets, null
      /// included.
      /// </summary>
      private List<int> _folders = new List<int>();

      [XmlSerializable()]
      public List<int> Folders {
         get { return _folders; }
         set { _folders = value; }
      }
   }
}

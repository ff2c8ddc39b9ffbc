/*
 * Holds one person's monthly attendance summary. It carries the month and year, three
 * working-hours and three overtime totals, holiday values, a fund value, who processed and
 * authorized the card and when, and a flag field. Each setter writes the field and marks the card
 * changed only when the new value differs. Unlike InsertStatusRule there is no event, and Changed
 * is a plain read-write flag. The full constructor fills the fields directly, so a freshly built
 * card still reports its initial Changed value of true.
 */
using System;

namespace SolvaTia.Core {
   public class MonthAttendanceCard {

      private int _id;

      public int Id {
         get { return _id; }
         set {
            if (_id != value) {
               _id = value;
               _changed = true;
            }
         }
      }

      private int _month;

      /// <summary>
      /// Month and Year are stored as given; no calendar check or combination into a date happens
      /// in this class.
      /// </summary>
      public int Month {
         get { return _month; }
         set {
            if (_month != value) {
               _month = value;
               _changed = true;
            }
         }
      }

      private int _year;

      public int Year {
         get { return _year; }
         set {
            if (_year != value) {
               _year = value;
               _changed = true;
            }
         }
      }

      private int _idPerson;

      public int IdPerson {
         get { return _idPerson; }
         set {
            if (_idPerson != value) {
               _idPerson = value;
               _changed = true;
            }
         }
      }

      private double _workingHours1;

      /// <summary>
      /// The three working-hours slots are separate stored values; no total over them is derived
      /// here.
      /// </summary>
      public double WorkingHours1 {
         get { return _workingHours1; }
         set {
            // Doubles compare exactly, so setting 7.5 on a card that already holds 7.5 leaves it
            // unchanged. A NaN differs from itself, so assigning NaN marks the card changed on
            // every set.
            if (_workingHours1 != value) {
               _workingHours1 = value;
               _changed = true;
            }
         }
      }

      private double _workingHours2;

      public double WorkingHours2 {
         get { return _workingHours2; }
         set {
            if (_workingHours2 != value) {
               _workingHours2 = value;
               _changed = true;
            }
         }
      }

      private double _workingHours3;

      public double WorkingHours3 {
         get { return _workingHours3; }
         set {
            if (_workingHours3 != value) {
               _workingHours3 = value;
               _changed = true;
            }
         }
      }

      private double _overtime1;

      public double Overtime1 {
         get { return _overtime1; }
         set {
            if (_overtime1 != value) {
               _overtime1 = value;
               _changed = true;
            }
         }
      }

      private double _overtime2;

      public double Overtime2 {
         get { return _overtime2; }
         set {
            if (_overtime2 != value) {
               _overtime2 = value;
               _changed = true;
            }
         }
      }

      private double _overtime3;

      public double Overtime3 {
         get { return _overtime3; }
         set {
            if (_overtime3 != value) {
               _overtime3 = value;
               _changed = true;
            }
         }
      }

      /// <summary>
      /// HolidayPrevious, HolidayCurrent and HolidayUsed are independent stored values; no
      /// remaining balance is computed from them here.
      /// </summary>
      private double _holidayPrevious;

      public double HolidayPrevious {
         get { return _holidayPrevious; }
         set {
            if (_holidayPrevious != value) {
               _holidayPrevious = value;
               _changed = true;
            }
         }
      }

      private double _holidayCurrent;

      public double HolidayCurrent {
         get { return _holidayCurrent; }
         set {
            if (_holidayCurrent != value) {
               _holidayCurrent = value;
               _changed = true;
            }
         }
      }

      private double _holidayUsed;

      public double HolidayUsed {
         get { return _holidayUsed; }
         set {
            if (_holidayUsed != value) {
               _holidayUsed = value;
               _changed = true;
            }
         }
      }

      private double _fund;

      public double Fund {
         get { return _fund; }
         set {
            if (_fund != value) {
               _fund = value;
               _changed = true;
            }
         }
      }

      private int _idPersonProc;

      public int IdPersonProc {
         get { return _idPersonProc; }
         set {
            if (_idPersonProc != value) {
               _idPersonProc = value;
               _changed = true;
            }
         }
      }

      /// <summary>
      /// DateTime.MinValue is the value until a processing time is set. Since the setter compares
      /// with !=, reassigning MinValue does not mark a change.
      /// </summary>
      private DateTime _dtProc = DateTime.MinValue;

      public DateTime DtProc {
         get { return _dtProc; }
         set {
            if (_dtProc != value) {
               _dtProc = value;
               _changed = true;
            }
         }
      }

      private int _idPersonAuthorized;

      public int IDPersonAuthorized {
         get { return _idPersonAuthorized; }
         set {
            if (_idPersonAuthorized != value) {
               _idPersonAuthorized = value;
               _changed = true;
            }
         }
      }

      /// <summary>
      /// Same MinValue default and change rule as DtProc.
      /// </summary>
      private DateTime _dtAuthorized = DateTime.MinValue;

      public DateTime DtAuthorized {
         get { return _dtAuthorized; }
         set {
            if (_dtAuthorized != value) {
               _dtAuthorized = value;
               _changed = true;
            }
         }
      }

      private int _flags;

      /// <summary>
      /// No bits of Flags are interpreted in this class; the value is stored and compared as a
      /// whole.
      /// </summary>
      public int Flags {
         get { return _flags; }
         set {
            if (_flags != value) {
               _flags = value;
               _changed = true;
            }
         }
      }

      /// <summary>
      /// Starts true, so a card made with either constructor counts as changed until a caller sets
      /// it false. Writing it has no further effect and raises no event.
      /// </summary>
      private bool _changed = true;

      public bool Changed {
         get { return _changed; }
         set { _changed = value; }
      }

      /// <summary>
      /// Leaves all numbers at zero, both dates at DateTime.MinValue and Changed true.
      /// </summary>
      public MonthAttendanceCard() {
      }

      /// <summary>
      /// Copies all nineteen arguments straight into the fields without validation and without
      /// going through the setters.
      /// </summary>
      public MonthAttendanceCard(int id, int month, int year, int idPerson,
            double workingHours1, double workingHours2, double workingHours3,
            double overtime1, double overtime2, double overtime3, double holidayPrevious,
            double holidayCurrent, double holidayUsed, double fund,
            int idPersonProc, DateTime dtProc, int idPersonAuthorized, DateTime dtAuthorized, int flags) {
         _id = id;
         _month = month;
         _year = year;
         _idPerson = idPerson;
         _workingHours1 = workingHours1;
         _workingHours2 = workingHours2;
         _workingHours3 = workingHours3;
         _overtime1 = overtime1;
         _overtime2 = overtime2;
         _overtime3 = overtime3;
         _holidayPrevious = holidayPrevious;
         _holidayCurrent = holidayCurrent;
         _holidayUsed = holidayUsed;
         _fund = fund;
         _idPersonProc = idPersonProc;
         _dtProc = dtProc;
         _idPersonAuthorized = idPersonAuthorized;
         _dtAuthorized = dtAuthorized;
         _flags = flags;
      }
   }
}

/*
 * Keeps per-status time totals for a session. The constructor creates one zeroed
 * SessionSummaryItem for each status in the given collection, in its order, and StatusSummary
 * looks an item up by status id. Length and Night are settable so totals can be written on the
 * returned items.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace SolvaTia.Core {
   public class SessionSummaryItem {
      private int _idStatus;
      public int IdStatus {
         get { return _idStatus; }
      }

      private TimeSpan _length = TimeSpan.Zero;
      public TimeSpan Length {
         get { return _length; }
         set { _length = value; }
      }

      private TimeSpan _night = TimeSpan.Zero;
      public TimeSpan Night {
         get { return _night; }
         set { _night = value; }
      }

      public SessionSummaryItem(int idStatus) {
         _idStatus = idStatus;
      }
   }

   public class SessionSummaryItemCollection : CollectionBase {

      private IDStatusCollection _statuses;

      private int _dayLongStatus = -1;
      public int DayLongStatus {
         get { return _dayLongStatus; }
         set { _dayLongStatus = value; }
      }

      /// <summary>
      /// A null argument raises NullReferenceException before any item is added.
      /// </summary>
      public SessionSummaryItemCollection(IDStatusCollection statuses) {
         if (statuses != null) {
            _statuses = statuses;
         } else
            throw new NullReferenceException();

         foreach (IDStatus status in _statuses) {
            List.Add(new SessionSummaryItem(status.Id));
         }
      }

      /// <summary>
      /// A linear scan that returns the first item with a matching id, so with duplicate ids the
      /// later items are unreachable here. An id not in the list gives null.
      /// </summary>
      public SessionSummaryItem StatusSummary(int idStatus) {
         foreach (SessionSummaryItem sssi in List)
            if (sssi.IdStatus == idStatus)
               return sssi;

         return null;
      }

      public SessionSummaryItem this[int index] {
         // The as cast yields null instead of throwing if an entry is not a SessionSummaryItem.
         get { return List[index] as SessionSummaryItem; }
      }

   }
}

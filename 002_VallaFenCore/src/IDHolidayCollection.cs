/*
 * A typed list of IDHoliday objects with lookups by Id and by date, plus an export of all holidays
 * as a flat byte array. Contains, IndexOf and Remove use the underlying list's equality matching,
 * while the Id and date lookups scan in order and stop at the first match.
 */
using System;
using System.Collections;

namespace VallaFen.Core
{
    public class IDHolidayCollection : CollectionBase
    {
        public IDHolidayCollection() : base()
        {
        }

        #region Add, Remove

        public int Add(IDHoliday item)
        {
            this.List.Add(item);
            // Returns the first index IndexOf finds, so re-adding an item already present reports
            // its earlier position.
            return IndexOf(item);
        }

        public void Remove(IDHoliday item)
        {
            this.List.Remove(item);
        }

        public void Remove(int index)
        {
            // Removes by value, so with repeated entries the first equal element is removed, not
            // necessarily the one at index.
            this.List.Remove(List[index]);
        }

        public bool Contains(IDHoliday item)
        {
            return this.List.Contains(item);
        }

        public int IDHoliday(int id)
        {
            for (int i = 0; i < Count; i++)
                if ((List[i] as IDHoliday).Id == id)
                    return i;
            return -1;
        }
        #endregion

        #region this

        public new IDHoliday this[int index]
        {
            get { return List[index] as IDHoliday; }
        }
        #endregion

        #region IndexOf

        public int IndexOf(IDHoliday item)
        {
            return this.List.IndexOf(item);
        }
        #endregion

        #region ContainsHoliday

        public IDHoliday ContainsHoliday(IDHoliday item)
        {
            return ContainsHolidayId(item.Id);
        }
        #endregion

        #region ContainsHolidayId

        public IDHoliday ContainsHolidayId(int id)
        {
            foreach (IDHoliday holiday in this.List)
                if (holiday.Id == id)
                    return holiday;
            return null;
        }
        #endregion

        #region IsHoliday

        /// <summary>
        /// Takes month before day, the reverse of the IDHoliday constructor's order.
        /// </summary>
        public bool IsHoliday(int month, int day)
        {
            foreach (IDHoliday holiday in this.List)
                if ((holiday.Day == day) & (holiday.Month == month))
                    return true;
            return false;
        }
        #endregion

        #region BinaryData

        public Byte[] GetPlainData()
        {
            ArrayList arr = new ArrayList();

            for (int i = 0; i < this.Count; i++)
            {
                // Each holiday yields three bytes: the marker i + 100, then month, then day. Two
                // holidays give 100, m0, d0, 101, m1, d1. From index 156 the byte cast wraps, so
                // marker 256 becomes 0.
                arr.Add((byte)(i + 100));
                arr.AddRange(this[i].BinaryData);
            }
            return (Byte[])arr.ToArray(typeof(Byte));
        }
        #endregion
    }
}

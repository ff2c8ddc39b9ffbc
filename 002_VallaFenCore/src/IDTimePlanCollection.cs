using System;
using System.Collections;

namespace VallaFen.Core
{
    public class IDTimePlanCollection : CollectionBase
    {
        public IDTimePlanCollection() : base()
        {
        }

        public int Add(IDTimePlan item)
        {
            this.List.Add(item);
            return IndexOf(item);
        }

        public void Insert(int index, IDTimePlan item)
        {
            this.List.Insert(index, item);
        }

        public void Remove(IDTimePlan item)
        {
            this.List.Remove(item);
        }

        public bool Contains(IDTimePlan item)
        {
            return this.List.Contains(item);
        }

        public IDTimePlan this[int index]
        {
            get { return List[index] as IDTimePlan; }
        }

        public int IndexOf(IDTimePlan item)
        {
            return this.List.IndexOf(item);
        }

        /// <summary>
        /// Returns the stored plan with this Id, or null.
        /// </summary>
        public IDTimePlan ContainsPlanId(int id)
        {
            foreach (IDTimePlan plan in this.List)
                if (plan.Id == id)
                    return plan;
            return null;
        }

        /// <summary>
        /// Returns the stored plan with this Number, or null.
        /// </summary>
        public IDTimePlan ContainsPlanNumber(int number)
        {
            foreach (IDTimePlan plan in this.List)
                if (plan.Number == number)
                    return plan;
            return null;
        }

        /// <summary>
        /// For each plan its number as one byte, then its 64-byte definition, as
        /// IDHolidayCollection.GetPlainData does for holidays.
        /// </summary>
        public Byte[] GetPlainData()
        {
            ArrayList arr = new ArrayList();
            for (int i = 0; i < this.Count; i++)
            {
                arr.Add((byte)this[i].Number);
                arr.AddRange(this[i].BinaryData);
            }
            return (Byte[])arr.ToArray(typeof(Byte));
        }
    }
}

/*
 * Typed list of IDController objects on top of CollectionBase, with lookup by hardware address.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace VallaFen.Core
{
    public class IDControllerCollection : CollectionBase
    {
        public IDControllerCollection()
        {
        }

        public int Add(IDController item)
        {
            this.List.Add(item);

            // IndexOf returns the first position holding this object. That is the new item unless
            // the same instance was already in the list.
            return this.IndexOf(item);
        }

        public void Remove(IDController item)
        {
            this.List.Remove(item);
        }
 
        public void Remove(int index)
        {
            this.List.Remove(this.List[index]);
        }

        public bool Contains(IDController item)
        {
            return this.List.Contains(item);
        }

        public IDController ContainsControllerWithHWAddress(int hwAddress)
        {
            // Scans in order and returns the first controller with the given address, or null when
            // none matches.
            for (int i = 0; i < this.Count; i++)
                if ((this.List[i] as IDController).HWAddress == hwAddress)
                    return (this.List[i] as IDController);
            return null;
        }

        public IDController this[int index]
        {
            get
            {
                return this.List[index] as IDController;
            }
        }

        public int IndexOf(IDController item)
        {
            return this.List.IndexOf(item);
        }
    }
}

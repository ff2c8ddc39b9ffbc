/*
 * A typed list of IDUserEvent objects built on CollectionBase. Besides the usual reference-based
 * operations, it offers a lookup that finds an entry by controller and event code.
 */
using System;
using System.Collections;
using RALLARIO.Winform.Translations;

namespace VallaFen.Core
{
    public class IDUserEventCollection : CollectionBase
    {
        #region Public methods

        public IDUserEventCollection(): base()
        {
        }

        /// <summary>
        /// Returns the index of the item's first occurrence, so adding an instance that is already
        /// present returns its earlier index.
        /// </summary>
        public int Add(IDUserEvent item)
        {
            // Add to the list
            this.List.Add(item);

            // Get index
            return this.IndexOf(item);
        }

        public void Remove(IDUserEvent item)
        {
            // Remove from the list
            this.List.Remove(item);
        }

        /// <summary>
        /// Removes the first occurrence of the element found at index, which is that position
        /// unless the same instance also appears earlier. An index out of range throws from the
        /// List indexer.
        /// </summary>
        public void Remove(int index)
        {
            // Remove from the list
            this.List.Remove(this.List[index]);
        }

        /// <summary>
        /// Uses reference equality, since IDUserEvent does not override Equals; ContainsUserEvent
        /// matches by controller and code instead.
        /// </summary>
        public bool Contains(IDUserEvent item)
        {
            return this.List.Contains(item);
        }

        /// <summary>
        /// Returns the first entry with the same HWController and Code, or null if there is none;
        /// item itself must not be null.
        /// </summary>
        public IDUserEvent ContainsUserEvent(IDUserEvent item)
        {
            foreach (IDUserEvent ue in this.List)
            {
                // Test for same controller and event code
                if (ue.HWController == item.HWController && ue.Code == item.Code)
                {
                    return ue;
                }
            }
            return null;
        }
        #endregion

        #region Properties
        public IDUserEvent this[int index]
        {
            get
            {
                return this.List[index] as IDUserEvent;
            }
        }
        public int IndexOf(IDUserEvent item)
        {
            return this.List.IndexOf(item);
        }
        #endregion
    }
}

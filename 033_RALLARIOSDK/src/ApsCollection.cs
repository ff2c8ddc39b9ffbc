/*
 * Wraps a List<T> so that every add and remove can be vetoed by handlers and then reported to
 * listeners. Each add or remove first raises a cancelable Before event; only if no handler leaves
 * Cancel set does the inner list change and the matching After event fire. The indexer setter
 * changes items without raising any event. All state lives in the single private list that every
 * member reads from or writes to.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Represents a strongly typed list of objects that can be accessed by index. Provides methods to search, sort, and manipulate lists.
    /// </summary>
    [Serializable]
    public class ApsCollection<T> : IList<T>, ICollection
    {
        public delegate void ApsCollectionEventHandler(object sender, ApsEventArgs<T> e);
        public event ApsCollectionEventHandler ItemAdded;
        public event ApsCollectionEventHandler ItemRemoved;
        public delegate void ApsCollectionCancelEventHandler(object sender, ApsEventArgsCancel<T> e);
        public event ApsCollectionCancelEventHandler BeforeItemAdded;
        public event ApsCollectionCancelEventHandler BeforeItemRemoved;

        #region IList<T> Membres

        public T this[int index]
        {
            get
            {
                try
                {
                    return _items[index];
                }
                catch
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    _items[index] = value;
                }
                catch
                {
                    throw;
                }
            }
        }

        public void Add(T item)
        {

            try
            {
                // If a BeforeItemAdded handler vetoes the item, it is dropped silently: Add does
                // not throw and ItemAdded is not raised.
                if (OnBeforeItemAdded(item))
                {
                    _items.Add(item);
                    OnItemAdded(item);
                }
            }
            catch
            {
                throw;
            }
        }

        public void Add(ApsCollection<T> collection)
        {
            try
            {
                // The count is captured once and also checked against the live Count on each pass.
                // Adding a collection to itself therefore copies only its original items, and the
                // loop stops early if handlers shrink the source.
                for (int i = 0, count = collection.Count; i < count && i < collection.Count; i++)
                {
                    if (OnBeforeItemAdded(collection[i]))
                    {
                        _items.Add(collection[i]);
                        OnItemAdded(collection[i]);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public void Clear()
        {
            // Items whose removal is vetoed stay in the list. For [a, b, c] with b vetoed, the
            // loop removes a, keeps b and removes c, leaving [b].
            for (int i = 0; i < _items.Count; i++)
            {
                T item = _items[i];
                if (OnBeforeItemRemoved(item))
                {
                    _items.RemoveAt(i);
                    // Stepping the index back keeps it on the item that moved into the removed
                    // slot, so no item is skipped.
                    i--;
                    OnItemRemoved(item);
                }
            }
        }

        public bool Contains(T item)
        {
            return _items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            try
            {
                System.Array.Copy(_items.ToArray(), 0, array, arrayIndex, _items.Count);
            }
            catch
            {
                throw;
            }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new ApsEnumerator<T>(this);
        }

        public int IndexOf(T item)
        {
            return _items.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            // No range check is made before the veto. An invalid index therefore throws only after
            // the BeforeItemAdded handlers have already run.
            if (OnBeforeItemAdded(item))
            {
                _items.Insert(index, item);
                OnItemAdded(item);
            }
        }

        public bool Remove(T item)
        {
            try
            {
                // The veto is asked before membership is checked, so BeforeItemRemoved fires even
                // for items that are not in the list. Remove returns false both when vetoed and
                // when the item is absent.
                if (OnBeforeItemRemoved(item))
                {
                    if (_items.Contains(item))
                    {
                        // List<T>.Remove takes out only the first equal item, so duplicates
                        // further on stay.
                        _items.Remove(item);
                        OnItemRemoved(item);
                        return true;
                    }
                }
                return false;
            }
            catch
            {
                throw;
            }
        }

        public void RemoveAt(int index)
        {
            try
            {
                // The item is read first, so an out-of-range index throws before any event is
                // raised.
                T item = _items[index];
                if (OnBeforeItemRemoved(item))
                {
                    _items.RemoveAt(index);
                    OnItemRemoved(item);
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region IEnumerable Membres

        IEnumerator IEnumerable.GetEnumerator()
        {
            return new ApsEnumerator<T>(this);
        }

        #endregion

        #region ICollection Membres

        public bool IsSynchronized
        {
            get { return ((ICollection)this._items).IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return ((ICollection)this._items).SyncRoot; }
        }

        public void CopyTo(Array array, int index)
        {
            // The cast throws InvalidCastException if the array is not a T[].
            this.CopyTo((T[])array, index);
        }
        #endregion

        internal void OnItemAdded(T item)
        {
            if (ItemAdded != null)
                ItemAdded(this, new ApsEventArgs<T>(item));
        }

        internal void OnItemRemoved(T item)
        {
            if (ItemRemoved != null)
                ItemRemoved(this, new ApsEventArgs<T>(item));
        }

        /// <summary>
        /// Every handler in the invocation list runs, even after one has cancelled. They share one
        /// args object, so a later handler sees Cancel as the earlier ones left it. Once any
        /// handler leaves Cancel set at its turn, the result stays false.
        /// </summary>
        internal bool OnBeforeItemAdded(T item)
        {
            try
            {
                bool result = true;
                if (BeforeItemAdded != null)
                {
                    ApsEventArgsCancel<T> e = new ApsEventArgsCancel<T>(item);
                    Delegate[] delegates = BeforeItemAdded.GetInvocationList();
                    foreach (ApsCollectionCancelEventHandler eachDelegate in delegates)
                    {
                        eachDelegate(this, e);
                        if (e.Cancel) result = false;
                    }
                }
                return result;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The veto works the same way as for adds: all handlers run and any one of them can block
        /// the removal.
        /// </summary>
        internal bool OnBeforeItemRemoved(T item)
        {
            bool result = true;
            if (BeforeItemRemoved != null)
            {
                ApsEventArgsCancel<T> e = new ApsEventArgsCancel<T>(item);

                var delegates = BeforeItemRemoved.GetInvocationList();
                foreach (ApsCollectionCancelEventHandler eachDelegate in delegates)
                {
                    eachDelegate(this, e);
                    if (e.Cancel) result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// This is the backing store for every member. It is created here, so the collection starts
        /// empty and not null.
        /// </summary>
        private List<T> _items = new List<T>();
    }
}

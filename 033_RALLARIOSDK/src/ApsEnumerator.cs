/*
 * Walks an ApsCollection by index. Count and the indexer are read on every MoveNext, so each step
 * sees the collection as it is at that moment.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace RALLARIO.SDK
{
    [Serializable]
    public class ApsEnumerator<T> : IEnumerator<T>
    {
        protected ApsCollection<T> _collection = null;
        protected int index = -1;
        protected T _current = default(T);

        public ApsEnumerator()
        {
        }

        public ApsEnumerator(ApsCollection<T> collection)
        {
            _collection = collection;
        }

        public virtual T Current
        {
            get { return this._current; }
        }

        object IEnumerator.Current
        {
            get { return this._current; }
        }

        public virtual void Dispose()
        {
            _collection = null;
            _current = default(T);
            index = -1;
        }

        public virtual bool MoveNext()
        {
            // Pre-increment, so the first call moves from -1 to 0. Once past the end, Current
            // keeps the last item, and Reset goes back to -1.
            if (++index >= _collection.Count)
                return false;
            else
                _current = _collection[index];
            return true;
        }

        public virtual void Reset()
        {
            _current = default(T);
            index = -1;
        }
    }
}

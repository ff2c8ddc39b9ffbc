/*
 * Event arguments carrying one value of any type, which handlers can read or replace through Item.
 */
using System;

namespace RALLARIO.SDK
{
    [Serializable]
    public class ApsEventArgs<T> : EventArgs
    {
        private T _item = default(T);

        public ApsEventArgs(T item)
        {
            this._item = item;
        }

        public T Item
        {
            get
            {
                return this._item;
            }
            set
            {
                this._item = value;
            }
        }
    }
}

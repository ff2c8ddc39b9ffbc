/*
 * Tracks an id and a deleted flag for a linked item, with a Changed flag that raises OnChanged
 * when it turns true. Unlike GSSymbol, Changed starts false and the constructors assign fields
 * directly. A new Link therefore counts as unchanged until Id or Deleted is set to a different
 * value.
 */
using System;

using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    [Serializable]
    public class Link : IChanged
    {
        private bool _changed = false;
        private int _id;
        private bool _deleted;

        public event EventHandler OnChanged;
        private object _tag;

        #region Public properties
        public bool Changed
        {
            get { return _changed; }
            set 
            {
                if (_changed != value)
                {
                    _changed = value;
                    // Only the false-to-true transition notifies listeners; resetting to false is
                    // silent.
                    if (_changed) OnChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        [XmlSerializable]
        public int Id
        {
            get { return _id; }
            set 
            {
                if (_id != value)
                {
                    _id = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public bool Deleted
        {
            get { return _deleted; }
            set
            {
                if (_deleted != value)
                {
                    _deleted = value;
                    Changed = true;
                }
            }
        }

        /// <summary>
        /// Tag is neither tagged [XmlSerializable] nor part of change tracking; setting it never
        /// touches Changed.
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        #endregion

        #region Constructors
        public Link()
        {
        }
        public Link(int id)
        {
            _id = id;
        }
        public Link(int id, bool deleted)
            : this(id)
        {
            _deleted = deleted;
        }
        #endregion

        #region Overrides

        public override string ToString()
        {
            // Example: Id 7, not deleted and unchanged gives "Id = 7, Deleted = False, Changed =
            // False".
            return string.Format("Id = {0}, Deleted = {1}, Changed = {2}", _id, _deleted, _changed);
        }
        #endregion
    }
}

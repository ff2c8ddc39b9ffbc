/*
 * Holds a link between two ids, left and right, with its own Deleted flag and a change flag. The
 * setters set the change flag only on a real change, and the constructors assign fields directly.
 */
using System;


namespace VallaFen.Core
{
    [Serializable]
    public class Relationship
    {
        #region Data members
        private int _idLeft;
        private int _idRight;
        private bool _deleted;
        /// <summary>
        /// Starts false, unlike the change flags of the other classes, so new Relationship(1,
        /// 2).Changed is false until a setter alters a value.
        /// </summary>
        private bool _changed;
        #endregion

        #region Method members

        public Relationship()
        { }

        public Relationship(int idLeft, int idRight) : this()
        {
            _idLeft = idLeft;
            _idRight = idRight;
        }

        /// <summary>
        /// Example: IdLeft 1 and IdRight 2 print as "1, 2".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}, {1}", _idLeft.ToString(), _idRight.ToString());
        }

        #endregion

        #region Public properties members

        public int IdLeft
        {
            get { return _idLeft; }
            set
            {
                if (value != _idLeft)
                {
                    _idLeft = value;
                    _changed = true;
                }
            }
        }

        public int IdRight
        {
            get { return _idRight; }
            set
            {
                if (value != _idRight)
                {
                    _idRight = value;
                    _changed = true;
                }
            }
        }

        /// <summary>
        /// Deleted is a plain field here rather than a bit in a flags integer.
        /// </summary>
        public bool Deleted
        {
            get { return _deleted; }
            set
            {
                if (value != _deleted)
                {
                    _deleted = value;
                    _changed = true;
                }
            }
        }

        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        #endregion
    }
}

/*
 * Extends GTGuard with a tour id and a path name; both setters use the inherited Changed, so edits
 * raise GTGuard's OnChanged on the usual false-to-true switch.
 */
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    /// <summary>
    /// Information about a user present,
    /// 
    /// </summary>
    public class GTGuardInfo : GTGuard
    {
        #region Private Field Members
        private int _id_Tour;
        private string _pathName = string.Empty;
        #endregion

        #region Public Properties
        /// <summary>
        /// Named IdTour, without the underscore used by the Id_ properties elsewhere.
        /// </summary>
        [XmlSerializable]
        public int IdTour
        {
            get { return _id_Tour; }
            set
            {
                if (_id_Tour != value)
                {
                    _id_Tour = value;
                    Changed = true;
                }
            }
        }

        [XmlSerializable]
        public string PathName
        {
            get { return _pathName; }
            set
            {
                if (_pathName != value)
                {
                    _pathName = value;
                    Changed = true;
                }
            }
        }
        #endregion
    }
}

/*
 * Holds one stored file's Id, type, name, extension, flags and byte content, and tracks whether
 * any of them changed. The Id, Id_FileType, Name, Extension and Flags setters set Changed only on
 * a real change, and Data sets DataChanged instead. Changed raises OnChanged only when it goes
 * from false to true. DataChanged also marks Changed, but through the field, so no event fires.
 * SaveToTemporary writes Data to a new temp file and keeps its path in TemporaryPath.
 */
using System;
using System.IO;

namespace VallaFen.Core
{
    public class IDFile : ICloneable
    {
        #region Copy

        /// <summary>
        /// MemberwiseClone copies field values, so the clone shares the same Data array and the
        /// same OnChanged subscribers as the original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
        #endregion

        #region Event OnChanged

        public event EventHandler OnChanged;
        #endregion

        #region Changed

        /// <summary>
        /// Starts true, so a new instance counts as changed until a caller clears the flag.
        /// </summary>
        private bool _changed = true;

        public bool Changed
        {
            get { return _changed; }
            set
            {
                if (_changed != value)
                {
                    _changed = value;
                    // Nothing is raised when the flag is cleared or when it is set to true while
                    // already true.
                    if ((OnChanged != null) & value) OnChanged(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region DataChanged

        private bool _dataChanged;

        public bool DataChanged
        {
            get { return _dataChanged; }
            set
            {
                if (_dataChanged != value)
                {
                    _dataChanged = value;
                    // Writes _changed directly, so DataChanged = true marks the object changed
                    // without raising OnChanged. Setting it to false leaves Changed as it is.
                    if (_dataChanged) _changed = value;
                }
            }
        }
        #endregion

        #region Id

        private int _id;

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
        #endregion

        #region Id_FileType

        private FileTypes _id_FileType;

        public FileTypes Id_FileType
        {
            get { return _id_FileType; }
            set
            {
                if (_id_FileType != value)
                {
                    _id_FileType = value;
                    Changed = true;
                }
            }
        }
        #endregion

        #region Name

        private string _name = string.Empty;

        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    Changed = true;
                }
            }
        }
        #endregion

        #region Extension

        private string _extension = string.Empty;

        public string Extension
        {
            get { return _extension; }
            set
            {
                if (_extension != value)
                {
                    _extension = value;
                    Changed = true;
                }
            }
        }
        #endregion

        #region Data

        private byte[] _data = new byte[0];

        public byte[] Data
        {
            get { return _data; }
            set
            {
                // Compares array references, not contents, so assigning back the same array after
                // editing it in place does not set DataChanged.
                if (_data != value)
                {
                    _data = value;
                    DataChanged = true;
                }
            }
        }
        #endregion

        #region Flags

        private int _flags;

        public int Flags
        {
            get { return _flags; }
            set
            {
                if (_flags != value)
                {
                    _flags = value;
                    Changed = true;
                }
            }
        }
        #endregion

        #region Loop

        public bool Loop
        {
            // Loop is the bit of value 2 in Flags. For example, Flags 3 gives Loop true, and
            // clearing Loop turns 3 into 1.
            get { return (_flags & 2) == 2; }
            set
            {
                // Updates _flags directly instead of going through Flags, so toggling Loop sets
                // neither Changed nor DataChanged.
                if (Loop != value)
                {
                    if (value)
                        this._flags |= 2;
                    else
                        this._flags &= ~2;
                }
            }
        }
        #endregion

        #region FileType

        public enum FileTypes
        {
            Any = 0,
            GTAudioAlertSignal = 1,
            CardDesignerTemplate = 2,
            ReporterTemaplate = 3,
            TextResource = 4,
            AudioAlert = 5
        }
        #endregion

        #region SaveToTemporary

        private string _temporaryPath = string.Empty;

        public string TemporaryPath
        {
            get { return _temporaryPath; }
            set { _temporaryPath = value; }
        }
        public string SaveToTemporary()
        {
            try
            {
                // GetTempFileName creates a new empty file and returns its path, and the stream
                // then fills that file with Data.
                _temporaryPath = Path.GetTempFileName();
                FileStream fS = new FileStream(_temporaryPath, FileMode.Create, FileAccess.Write);
                fS.Write(Data, 0, Data.Length);
                fS.Close();
                return _temporaryPath;
            }
            catch
            {
                // The remembered path is cleared before the exception is passed on, so
                // TemporaryPath never keeps a path from a failed write.
                _temporaryPath = string.Empty;
                throw;
            }
        }
        #endregion

        #region DeleteTemporary

        public void DeleteTemporary()
        {
            try
            {
                if (_temporaryPath != string.Empty)
                {
                    _temporaryPath = string.Empty;
                }
            }
            catch
            {
                _temporaryPath = string.Empty;
                throw;
            }
        }
        #endregion
    }
}

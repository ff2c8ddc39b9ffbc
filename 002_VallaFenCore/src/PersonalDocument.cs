/*
 * Holds one identity document of a person: the MRZ issuing state, type and subtype, the document
 * number and the MRZ names, plus a Flags integer whose bit 1 backs Deleted. Every setter except
 * those of Changed and Tag sets the change flag only when the value really differs, while the
 * constructors assign fields directly and leave the flag at its initial true. RelevantMatch
 * decides whether two records describe the same document from the number, state, type and subtype
 * alone.
 */
using System;


namespace VallaFen.Core
{
    /// <summary>
    /// With [Serializable], binary serialization writes every field, _tag included, so Tag must
    /// hold a serializable object whenever an instance is serialized.
    /// </summary>
    [Serializable]
    public class PersonalDocument
    {
        #region Data members

        private int _id;

        private int _id_Person;

        /// <summary>
        /// Starts true, so both constructors produce an instance that reports Changed.
        /// </summary>
        private bool _changed = true;

        private string _mrzPersonalDocumentIssuingState = string.Empty;

        /// <summary>
        /// Defaults to a space character until a type is assigned.
        /// </summary>
        private char _mrzPersonalDocumentType = ' ';

        private char _mrzPersonalDocumentSubType = ' ';

        private string _number = string.Empty;

        private string _mrzLastName = string.Empty;

        private string _mrzFirstName = string.Empty;

        private int _flags = 0;

        /// <summary>
        /// Initialised to a boxed 0 rather than null, so code that tests Tag for null finds a value
        /// on a new instance.
        /// </summary>
        private object _tag = 0;
		#endregion

		#region Method members

		public PersonalDocument()
        { }

        public PersonalDocument(int id,
                        int id_Person,
                        string mrzPersonalDocumentIssuingState,
                        char mrzPersonalDocumentType,
                        char mrzPersonalDocumentSubType,
                        string number,
                        string mrzLastName,
                        string mrzFirstName,
                        int flags) : this()
        {
            _id = id;
            _id_Person = id_Person;
            _mrzPersonalDocumentIssuingState = mrzPersonalDocumentIssuingState;
            _mrzPersonalDocumentType = mrzPersonalDocumentType;
            _mrzPersonalDocumentSubType = mrzPersonalDocumentSubType;
            _number = number;
            _mrzLastName = mrzLastName;
            _mrzFirstName = mrzFirstName;
            _flags = flags;
        }

        public override string ToString()
        {
            // Example: Number "AB123", type 'P' and issuing state "CZE" give "AB123 (P, CZE)".
            return string.Format("{0} ({1}, {2})", Number, MRZPersonalDocumentType, MRZPersonalDocumentIssuingState);
        }

        /// <summary>
        /// Compares number, issuing state, type and subtype with ordinal, case-sensitive equality
        /// and ignores ids, names and flags, so records belonging to different persons can still
        /// match. A null argument throws NullReferenceException on the first member access.
        /// </summary>
        public bool RelevantMatch(PersonalDocument comparedDocument)
        {
            if (comparedDocument.Number == this.Number &&
                comparedDocument.MRZPersonalDocumentIssuingState == this.MRZPersonalDocumentIssuingState &&
                comparedDocument.MRZPersonalDocumentType == this.MRZPersonalDocumentType &&
                comparedDocument.MRZPersonalDocumentSubType == this.MRZPersonalDocumentSubType)
                return true;
            else
                return false;
        }

        #endregion

        #region Public properties members
        /// <summary>
        /// Assigning false clears the flag; none of the other setters ever clears it.
        /// </summary>
        public bool Changed
        {
            get { return _changed; }
            set { _changed = value; }
        }

        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    _changed = true;
                }
            }
        }

        public int IdPerson
        {
            get { return _id_Person; }
            set
            {
                if (_id_Person != value)
                {
                    _id_Person = value;
                    _changed = true;
                }
            }
        }

        public string MRZPersonalDocumentIssuingState
        {
            get { return _mrzPersonalDocumentIssuingState; }
            set
            {
                if (_mrzPersonalDocumentIssuingState != value)
                {
                    _mrzPersonalDocumentIssuingState = value;
                    _changed = true;
                }
            }
        }

        public char MRZPersonalDocumentType
        {
            get { return _mrzPersonalDocumentType; }
            set
            {
                if (_mrzPersonalDocumentType != value)
                {
                    _mrzPersonalDocumentType = value;
                    _changed = true;
                }
            }
        }

        public char MRZPersonalDocumentSubType
        {
            get { return _mrzPersonalDocumentSubType; }
            set
            {
                if (_mrzPersonalDocumentSubType != value)
                {
                    _mrzPersonalDocumentSubType = value;
                    _changed = true;
                }
            }
        }

        public string Number
        {
            get { return _number; }
            set
            {
                if (_number != value)
                {
                    _number = value;
                    _changed = true;
                }
            }
        }

        public string MRZLastName
        {
            get { return _mrzLastName; }
            set
            {
                if (_mrzLastName != value)
                {
                    _mrzLastName = value;
                    _changed = true;
                }
            }
        }

        public string MRZFirstName
        {
            get { return _mrzFirstName; }
            set
            {
                if (_mrzFirstName != value)
                {
                    _mrzFirstName = value;
                    _changed = true;
                }
            }
        }

        public int Flags
        {
            get { return _flags; }
            set
            {
                if (_flags != value)
                {
                    _flags = value;
                    _changed = true;
                }
            }
        }

        public bool Deleted
        {
            get { return (_flags & 1) == 1; }
            set
            {
                // Routes through the Flags property, so a real change to the bit also sets the
                // change flag; setting the same value does nothing.
                if (Deleted != value)
                {
                    if (value)
                        this.Flags |= 1;
                    else
                        this.Flags &= ~1;
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, Tag does not mark the document changed.
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set
            {
                _tag = value;
            }
        }
        #endregion
    }
}

/*
 * Base of the typed query variables: it holds the name, description and visibility flag, and
 * builds the DECLARE line from the name plus a type string that subclasses supply. Subclasses
 * override SQLTypeString, SQLSet, Clone and CopyTo to add their own value.
 */
using System;
using RALLARIO.XmlLoadSave;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace RALLARIO.SQLReporter
{
    public class Variable : RALLARIO.XmlLoadSave.XmlLoadSave, ICloneable
    {
        #region Fields

        string _name = string.Empty;
        string _description = string.Empty;
        bool _isPublic = true;

        #endregion

        #region Properties

        [XmlSerializable]
        [Browsable(true)]
        [Category("Design")]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        [XmlSerializable]
        [Browsable(true)]
        [Category("Appearance")]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        [XmlSerializable]
        [Browsable(true)]
        [Category("Behavior")]
        public bool IsPublic
        {
            get { return _isPublic; }
            set { _isPublic = value; }
        }

        #endregion

        #region Constructors

        public Variable()
        {

        }

        public Variable(string name, string description, bool isPublic)
        {
            _name = name;
            _description = description;
            _isPublic = isPublic;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a placeholder here; without an override the DECLARE line reads "DECLARE name
        /// N/A".
        /// </summary>
        public virtual string SQLTypeString()
        {
            return "N/A";
        }

        public string SQLDeclare()
        {
            return string.Format("DECLARE {0} {1}", Name, SQLTypeString());
        }

        /// <summary>
        /// Also a placeholder; each subclass returns its own SET statement.
        /// </summary>
        public virtual string SQLSet()
        {
            return "N/A";
        }

        /// <summary>
        /// Clone builds a new instance, while CopyTo overwrites the shared fields of an existing
        /// one, which may be of another subclass.
        /// </summary>
        public virtual object Clone()
        {
            return new Variable(string.Copy(_name), string.Copy(_description), _isPublic);
        }

        public virtual void CopyTo(Variable variable)
        {
            variable.Name = string.Copy(Name);
            variable.Description = string.Copy(Description);
            variable.IsPublic = IsPublic;
        }

        #endregion
    }
}

/*
 * A Variable holding text, declared as VARCHAR of the stored Length and set from a Unicode literal
 * with embedded quotes doubled.
 */
using System.Collections.Generic;
using RALLARIO.XmlLoadSave;
using System.ComponentModel;

namespace RALLARIO.SQLReporter
{
    public class VariableString : Variable
    {
        #region Fields

        string _value;
        /// <summary>
        /// Defaults to 0 until set; it goes straight into the type string.
        /// </summary>
        int _length;

        #endregion

        #region Properties

        [Browsable(true)]
        [XmlSerializable]
        [Category("Design")]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        [Browsable(true)]
        [XmlSerializable]
        [Category("Design")]
        public int Length
        {
            get { return _length; }
            set { _length = value; }
        }

        #endregion

        #region Constructors

        public VariableString()
        {

        }

        public VariableString(string name, string description, bool isPublic, string value, int length) : base(name, description, isPublic)
        {
            Value = value;
            Length = length;
        }

        #endregion

        #region Methods

        public override string SQLTypeString()
        {
            return string.Format("VARCHAR({0})", Length);
        }

        public override string SQLSet()
        {
            // Each single quote becomes two, so it's gives N'it''s' and the value stays inside one
            // literal; a null Value makes this line throw NullReferenceException.
            return string.Format("SET {0} = N'{1}'", Name, Value.ToString().Replace("'", "''"));
        }

        public override object Clone()
        {
            // A null Value is cloned as null.
            return new VariableString(string.Copy(Name), string.Copy(Description), IsPublic, Value == null ? null : string.Copy(Value), Length);
        }

        public override void CopyTo(Variable variable)
        {
            base.CopyTo(variable);
            // Value and Length are copied only to another VariableString.
            if (variable is VariableString)
            {
                ((VariableString)variable).Value = Value;
                ((VariableString)variable).Length = Length;
            }
        }

        #endregion
    }
}

/*
 * A Variable holding an integer, declared as INT and set from an unquoted number.
 */
using System.Collections.Generic;
using RALLARIO.XmlLoadSave;
using System.ComponentModel;

namespace RALLARIO.SQLReporter
{
    public class VariableInt : Variable
    {
        #region Fields

        int _value;

        #endregion

        #region Properties

        [Browsable(true)]
        [XmlSerializable]
        [Category("Design")]
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        #region Constructors

        public VariableInt()
        {

        }

        public VariableInt(string name, string description, bool isPublic, int value) : base(name, description, isPublic)
        {
            Value = value;
        }

        #endregion

        #region Methods

        public override string SQLTypeString()
        {
            return "INT";
        }

        public override string SQLSet()
        {
            // No quotes are added; for example, Name @count with Value -7 gives "SET @count = -7".
            return string.Format("SET {0} = {1}", Name, Value.ToString());
        }

        public override object Clone()
        {
            return new VariableInt(string.Copy(Name), string.Copy(Description), IsPublic, Value);
        }

        public override void CopyTo(Variable variable)
        {
            base.CopyTo(variable);
            // Value is copied only when the target is also a VariableInt.
            if (variable is VariableInt)
            {
                ((VariableInt)variable).Value = Value;
            }
        }

        #endregion
    }
}

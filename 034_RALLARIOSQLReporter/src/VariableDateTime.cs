/*
 * A Variable holding a date and time, declared as DATETIME and set from a quoted literal.
 */
using System.Collections.Generic;
using RALLARIO.XmlLoadSave;
using System.ComponentModel;
using System.ComponentModel.Design;
using System;
using System.Globalization;

namespace RALLARIO.SQLReporter
{
    public class VariableDateTime : Variable
    {
        #region Fields

        /// <summary>
        /// Defaults to the clock time when the instance is created.
        /// </summary>
        DateTime _value = DateTime.Now;

        #endregion

        #region Properties

        [Browsable(true)]
        [XmlSerializable]
        [Category("Design")]
        public DateTime Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion

        #region Constructors

        public VariableDateTime()
        {

        }

        public VariableDateTime(string name, string description, bool isPublic, DateTime value) : base(name, description, isPublic)
        {
            Value = value;
        }

        #endregion

        #region Methods

        public override string SQLTypeString()
        {
            return "DATETIME";
        }

        public override string SQLSet()
        {
            // The fixed invariant pattern gives year-month-day, a literal T and 24-hour time with
            // no fraction, so milliseconds are dropped and the text does not depend on the current
            // culture.
            return string.Format("SET {0} = '{1}'", Name, Value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture));
        }

        public override object Clone()
        {
            return new VariableDateTime(string.Copy(Name), string.Copy(Description), IsPublic, Value);
        }

        public override void CopyTo(Variable variable)
        {
            base.CopyTo(variable);

            // Only a VariableDateTime target receives Value; any other target gets just the base
            // fields.
            if(variable is VariableDateTime)
            {
                ((VariableDateTime)variable).Value = Value;
            }
        }

        #endregion
    }
}

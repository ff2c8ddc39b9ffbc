/*
 * A Variable holding an integer id chosen from a list. Its QueryString is not run here but is
 * passed to whoever handles GetItemsDictionary, which returns the id-to-text pairs offered in
 * Items. In SQL it behaves like an INT variable set from Value.
 */
using System.Collections.Generic;
using RALLARIO.XmlLoadSave;
using System.ComponentModel;
using System.ComponentModel.Design;
using System;

namespace RALLARIO.SQLReporter
{
    public class VariableSelectId : Variable
    {
        #region Events

        /// <summary>
        /// Handlers receive the sending variable and its QueryString and return the pairs;
        /// Reporter.GetDictionary and Template.GetDictionary both have this shape.
        /// </summary>
        public delegate Dictionary<int, string> ItemsDictionaryEventHandler(object sender, string queryString);
        public event ItemsDictionaryEventHandler GetItemsDictionary;

        #endregion

        #region Fields

        string _queryString = string.Empty;
        int _value;

        #endregion

        #region Properties

        [XmlSerializable]
        [Editor(typeof(MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Browsable(true)]
        [Category("Design")]
        public string QueryString
        {
            get { return _queryString; }
            set { _queryString = value; }
        }

        [Browsable(true)]
        [XmlSerializable]
        [Category("Design")]
        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        /// <summary>
        /// Each read calls the handler again rather than caching the result, and the result is null
        /// when no handler is attached.
        /// </summary>
        [Browsable(false)]
        public Dictionary<int, string> Items
        {
            get { return OnGetItemsDictionary(); }
        }

        #endregion

        #region Constructors

        public VariableSelectId()
        {

        }

        public VariableSelectId(string name, string description, bool isPublic, int value, string queryString, ItemsDictionaryEventHandler getItemsDictionary) : base(name, description, isPublic)
        {
            QueryString = queryString;
            Value = value;
            GetItemsDictionary += getItemsDictionary;
        }

        #endregion

        #region Methods

        Dictionary<int, string> OnGetItemsDictionary()
        {
            Dictionary<int, string> dictionary = null;

            if (GetItemsDictionary != null)
            {
                // With several handlers attached, only the last one's dictionary is returned.
                dictionary = GetItemsDictionary(this, _queryString);
            }

            return dictionary;
        }

        public override string SQLTypeString()
        {
            return "INT";
        }

        public override string SQLSet()
        {
            return string.Format("SET {0} = {1}", Name, Value.ToString());
        }

        public override object Clone()
        {
            // The clone gets the same handlers as this variable.
            return new VariableSelectId(string.Copy(Name), string.Copy(Description), IsPublic, _value, string.Copy(_queryString), GetItemsDictionary);
        }

        public override void CopyTo(Variable variable)
        {
            base.CopyTo(variable);

            // A VariableSelectId target receives Value and QueryString, and its handler list is
            // replaced by this variable's rather than added to.
            if (variable is VariableSelectId)
            {
                ((VariableSelectId)variable).Value = Value;
                ((VariableSelectId)variable).QueryString = QueryString;
                ((VariableSelectId)variable).GetItemsDictionary = GetItemsDictionary;
            }
        }

        #endregion
    }
}

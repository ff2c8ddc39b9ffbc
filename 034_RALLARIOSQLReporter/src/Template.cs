/*
 * Describes one report query: a list of typed variables plus a SQL text, which GetCommandText
 * turns into a batch that declares and sets each variable before the query runs. LoadFromXml
 * rebuilds the variables by matching each child element name against the Variable subclasses found
 * in this assembly, and SaveToXml writes them back under a Variables element. The
 * GetItemsDictionary event is handed on to each VariableSelectId created during loading, so
 * handlers need to be attached to the template before LoadFromXml is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RALLARIO.XmlLoadSave;
using System.Xml;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace RALLARIO.SQLReporter
{
    public class Template : RALLARIO.XmlLoadSave.XmlLoadSave
    {
        #region Events

        public event VariableSelectId.ItemsDictionaryEventHandler GetItemsDictionary;

        #endregion

        #region Fields

        string _name = string.Empty;
        List<Variable> _variables = new List<Variable>();
        string _queryString = string.Empty;
        /// <summary>
        /// Shared by all templates and filled on first use; after that it stays fixed.
        /// </summary>
        static List<Type> _variableTypes;

        #endregion

        #region Properties

        public static List<Type> VariableTypes
        {
            get
            {
                if (_variableTypes == null)
                {
                    _variableTypes = new List<Type>();
                    // IsSubclassOf excludes Variable itself, so only derived types such as
                    // VariableInt can be created from XML.
                    Type[] types = typeof(Template).Assembly.GetTypes();
                    foreach(Type type in types)
                    {
                        if(type.IsSubclassOf(typeof(Variable)))
                        {
                            _variableTypes.Add(type);
                        }
                    }
                }

                return _variableTypes;
            }
        }

        [XmlSerializable]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Not marked XmlSerializable; the overrides below read and write this list themselves.
        /// </summary>
        public List<Variable> Variables
        {
            get { return _variables; }
        }

        [Editor(typeof(MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [XmlSerializable]
        public string QueryString
        {
            get { return _queryString; }
            set { _queryString = value; }
        }

        #endregion

        #region Constructors

        public Template()
        {

        }

        public Template(string name) : this()
        {

            Name = name;
        }

        #endregion

        #region Methods

        public string GetCommandText()
        {
            StringBuilder commandText = new StringBuilder();

            foreach (Variable variable in Variables)
            {
                commandText.AppendLine(variable.SQLDeclare());
            }

            foreach (Variable variable in Variables)
            {
                commandText.AppendLine(variable.SQLSet());
            }

            commandText.AppendLine(QueryString);

            return commandText.ToString();
        }

        public override void LoadFromXml(XmlNode node)
        {
            base.LoadFromXml(node);

            foreach (XmlNode xmlNode in node.ChildNodes)
            {
                if(xmlNode.Name == "Variables")
                {
                    foreach(XmlNode variableNode in xmlNode.ChildNodes)
                    {
                        // Matching is by bare type name; an element whose name matches no type, or
                        // more than one type, is skipped without error.
                        List<Type> variableTypes = VariableTypes.Where(item => item.Name == variableNode.Name).ToList();

                        if(variableTypes.Count == 1)
                        {
                            Variable variable = (Variable)Activator.CreateInstance(variableTypes[0]);
                            variable.LoadFromXml(variableNode);
                            _variables.Add(variable);

                            // Adds the template's handler list as it stands at this moment;
                            // handlers attached to the template later do not reach this variable.
                            if (variable is VariableSelectId)
                            {
                                ((VariableSelectId)variable).GetItemsDictionary += GetItemsDictionary;
                            }
                        }
                    }

                    // Only the first Variables element is read.
                    break;
                }
            }
        }

        public override XmlElement SaveToXml(XmlDocument doc)
        {
            XmlElement xmlElement = base.SaveToXml(doc);

            XmlElement xmlVariables = doc.CreateElement("Variables");
            foreach(Variable variable in Variables)
            {
                xmlVariables.AppendChild(variable.SaveToXml(doc));
            }
            xmlElement.AppendChild(xmlVariables);

            return xmlElement;
        }

        /// <summary>
        /// Invokes the event directly: with no handler attached this throws NullReferenceException,
        /// and with several handlers it returns the last handler's result.
        /// </summary>
        public Dictionary<int, string> GetDictionary(object sender, string commandText)
        {
            try
            {
                return GetItemsDictionary(sender, commandText);
            }
            catch (Exception exception)
            {
                throw;
            }
        }

        #endregion
    }
}

/*
 * Describes a binding to a named data column with its value type and lets the property grid edit
 * it. ToString writes "name <type>" and Parse reads that text back, restoring only int, string and
 * byte-array columns; anything else becomes an empty binding. The converter sends string
 * conversion through these two methods. The type editor shows a drop-down list of the columns
 * offered by the edited element's GetColumns and closes it as soon as the selection changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Globalization;

namespace CardDesigner
{
    [Serializable]
    [Editor(typeof(CardDesignerBindingObjectTypeEditor), typeof(UITypeEditor))]
    [TypeConverter(typeof(CardDesignerBindingObjectConverter))]
    public class CardDesignerBindingObject
    {
        /// <summary>
        /// The only types Parse can restore; a binding of any other type saves its text but loads
        /// back as empty.
        /// </summary>
        private static Type[] _acceptableTypes = new Type[] { typeof(int), typeof(string), typeof(byte[]) };

        /// <summary>
        /// Null marks the empty binding, whose ToString is an empty string.
        /// </summary>
        private Type _type = null;

        public Type Type
        {
            get { return _type; }
            set { _type = value; }
        }

        private string _name = string.Empty;

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public CardDesignerBindingObject()
        {
        }

        public CardDesignerBindingObject(string name, Type type)
        {
            _type = type;
            _name = name;
        }

        public override string ToString()
        {
            if (_type != null)
            {
                // For example "Photo <System.Byte[]>" for a byte-array column named Photo.
                return _name + " <" + _type.ToString() + ">";
            }
            else
                return string.Empty;
        }

        public static CardDesignerBindingObject Parse(string s)
        {
            // A null argument passes this test and fails at Trim.
            if (s != string.Empty)
            {
                s = s.Trim();
                // The name ends at the first '<'.
                int index = s.IndexOf('<');

                if (index > -1)
                {
                    string name = s.Substring(0, index).Trim();

                    if (name != string.Empty)
                    {
                        // Drops the last character, expected to be '>', then trims: "Photo
                        // <System.Byte[]>" gives name "Photo" and type "System.Byte[]".
                        string type = s.Substring(index + 1);
                        if (type.Length > 0)
                            type = type.Remove(type.Length - 1).Trim();

                        for (int i = 0; i < _acceptableTypes.Length; i++)
                        {
                            // Case-insensitive match against Type.ToString, so "system.int32"
                            // matches int.
                            if (string.Compare(type, _acceptableTypes[i].ToString(), true) == 0)
                            {
                                return new CardDesignerBindingObject(name, _acceptableTypes[i]);
                            }
                        }

                    }

                }
            }
            // Every unmatched case (empty text, no '<', empty name or unknown type) yields an
            // empty binding, never null.
            return new CardDesignerBindingObject();

        }

    }

    /// <summary>
    /// Lets the property grid show a binding as text and turn typed text back into a binding
    /// through Parse.
    /// </summary>
    class CardDesignerBindingObjectConverter : StringConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            else
                return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
                return CardDesignerBindingObject.Parse((string)value);
            else
                return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is CardDesignerBindingObject)
                return ((CardDesignerBindingObject)value).ToString();
            else
                return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    class CardDesignerBindingObjectTypeEditor : UITypeEditor
    {
        /// <summary>
        /// Kept in a field because the selection handler needs it to close the drop-down.
        /// </summary>
        private IWindowsFormsEditorService edSvc = null;

        private ListBox lbo;

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                // Drop-down editing only when an element is being edited; otherwise the base style
                // applies.
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null)
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (edSvc != null)
                {
                    // A new list is built for each edit, so it reflects the element's current
                    // columns.
                    lbo = new ListBox();

                    lbo.BorderStyle = BorderStyle.None;
                    lbo.SelectedValueChanged += new EventHandler(lbo_SelectedValueChanged);

                    if (context.Instance is ICardDesignerBindingContainer)
                    {
                        List<CardDesignerBindingObject> l = (context.Instance as ICardDesignerBindingContainer).GetColumns();

                        foreach (CardDesignerBindingObject o in l)
                        {
                            lbo.Items.Add(o);

                            // Preselects by name only; the leading empty entry matches a current
                            // binding with an empty name.
                            if (value != null && o.Name == (value as CardDesignerBindingObject).Name)
                            {
                                lbo.SelectedItem = o;
                            }

                        }
                        
                    }

                    // Blocks until the drop-down closes; choosing an item closes it through
                    // lbo_SelectedValueChanged.
                    edSvc.DropDownControl(lbo);

                    // Closing the dropdown without picking anything keeps the current binding.
                    if (lbo.SelectedItem != null)
                        value = lbo.SelectedItem;
                    return value;
                }
            }

            return value;
        }

        private void lbo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (edSvc != null)
            {
                // Any selection change ends the edit at once, so a single click commits the
                // choice.
                edSvc.CloseDropDown();
            }
        }
    }


}

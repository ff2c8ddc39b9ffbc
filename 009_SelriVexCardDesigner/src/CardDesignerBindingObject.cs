/*
 * Describes a data-column binding as a name plus a .NET type, and converts it to and from the text
 * form "Name <Type>" so it can be saved in XML and edited in a property grid. The converter routes
 * property-grid text through Parse and ToString. The editor fills a drop-down from the edited
 * object's GetColumns list. An object with a null type stands for no binding: it prints as an
 * empty string, and Parse returns such an object for any text it cannot match.
 */
#region Using

using System;
using System.ComponentModel;

#endregion

namespace SelriVex.CardDesigner
{
    /// <summary>
    /// These attributes tie the class to the converter and editor below, so a property of this type
    /// appears in a property grid as text with a drop-down of columns.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(CardDesignerBindingObjectConverter))]
    [Editor(typeof(CardDesignerBindingObjectTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class CardDesignerBindingObject
    {
        #region Variables

        // Known acceptable types of data for binding
        static Type[] _acceptableTypes=new Type[]{typeof(int), typeof(string), typeof(byte[])};

        #endregion

        #region Properties

        private string _name = string.Empty;
        /// <summary>
        /// A null type marks the empty binding, and ToString depends on it to print nothing.
        /// </summary>
        private Type _type = null;
        
        public Type Type
        {
            set { _type = value; }
            get { return _type; }
        }
        public string Name
        {
            set { _name = value; }
            get { return _name; }
        }

        #endregion

        #region Constructors

        public CardDesignerBindingObject()
        {
        }
        public CardDesignerBindingObject(string name, Type type)
        {
            _type = type;
            _name = name;
        }
    
        #endregion
        
        #region Methods

        /// <summary>
        /// Produces the text that Parse reads back. For example, name Photo with typeof(byte[])
        /// gives "Photo &lt;System.Byte[]&gt;". With no type the result is empty, even if a name
        /// was set.
        /// </summary>
        public override string ToString()
        {
            if (_type != null)
                return _name + " <" + _type.ToString()+">";
            return string.Empty;
        }
        /// <summary>
        /// Creates an object from string
        /// </summary>
        /// <param name="s"></param>
        public static CardDesignerBindingObject Parse(string s)
        {
            // Trace for "Photo <System.Byte[]>": j is 6 and n is "Photo". t starts as
            // "System.Byte[]>", and dropping its last character leaves "System.Byte[]", which
            // equals typeof(byte[]).ToString() ignoring case. The name ends at the first '<', and
            // any type other than int, string or byte[] gives the empty object.
            if (s != string.Empty)
            {
                // Cut spaces
                s = s.Trim();
                // Parse binding column name and type 
                int j = s.IndexOf('<');
                if (j > -1)
                {
                    // Left part is the binding columns name
                    string n = s.Substring(0, j).Trim();
                    if (n != string.Empty)
                    {
                        // Right part is the column type
                        string t = s.Substring(j+1);
                        if (t.Length > 0)
                            t = t.Remove(t.Length - 1).Trim();
                        // Find a match type
                        for (int k = 0; k < _acceptableTypes.Length; k++)
                            if (string.Compare(t, _acceptableTypes[k].ToString(), true) == 0)
                            {
                                return new CardDesignerBindingObject(n, _acceptableTypes[k]);
                            }
                    }
                }
            }
            // Empty text, no '<', an empty name or an unlisted type all end here with an unbound
            // object.
            return new CardDesignerBindingObject();
        }

        #endregion
    }
    class CardDesignerBindingObjectConverter: StringConverter
    {
        #region Methods

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true; 
            }
            return base.CanConvertFrom(context, sourceType);
        }
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Text typed in the grid becomes a binding through Parse, so text that does not match
            // becomes the empty binding rather than an error.
            if (value is string a) return CardDesignerBindingObject.Parse(a);
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value is CardDesignerBindingObject a) return a.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        #endregion
    }
    class CardDesignerBindingObjectTypeEditor : System.Drawing.Design.UITypeEditor
    {
        #region Variables

        private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = null;
        private System.Windows.Forms.ListBox lbo = null;
        
        #endregion

        #region UITypeEditor methods

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }
        /// <summary>
        /// The drop-down style is offered only when the grid has an instance, because the list of
        /// choices comes from that instance.
        /// </summary>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if (context != null && context.Instance != null)
            {
                return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null)
            {
                edSvc = (System.Windows.Forms.Design.IWindowsFormsEditorService)
                    provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));

                if (edSvc != null)
                {
                    // A new list box is built on each edit, and its selection handler closes the
                    // drop-down, so one click picks the value.
                    lbo = new System.Windows.Forms.ListBox();
                    lbo.BorderStyle = System.Windows.Forms.BorderStyle.None;
                    lbo.SelectedValueChanged += new EventHandler(lbo_SelectedValueChanged);

                    // Here we fill up the listbox with variants if possible
                    // Operation passed as attribute to the designer object
                    if (context.Instance is ICardDesignerBindingContainer container)
                    {
                        // Get acceptable fields 
                        foreach (CardDesignerBindingObject c in container.GetColumns())
                        {
                            lbo.Items.Add(c);
                            // Matching is by Name only, so the current binding is highlighted even
                            // when it is a different instance. An empty binding matches the
                            // empty-named first entry.
                            if (value != null && c.Name == (value as CardDesignerBindingObject).Name)
                            {
                                lbo.SelectedItem = c;
                            }
                        }
                    }

                    // Blocks until the drop-down closes. If nothing is selected by then, the
                    // incoming value is returned unchanged.
                    edSvc.DropDownControl(lbo);
                    // Setup returned value as current one
                    if (lbo.SelectedItem != null)
                        value = lbo.SelectedItem;
                    
                    return value;
                }
            }
            return value;
        }
        #endregion
        void lbo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (edSvc != null)
            {
                edSvc.CloseDropDown();
            }
        }
    }
}

/*
 * Process-wide store of UI translations, created on first use of Manager. The constructor loads
 * language definitions from an XML file beside this assembly and creates an empty file if none
 * exists. ActiveLanguage selects one definition, whose dictionary document holds a child element
 * per translatable type, named assembly name, ".", type name, with entries carrying a Value
 * attribute. Static helpers gather texts from a control tree, component fields and [Translatable]
 * fields into a NameValueCollection and write a section's values back by the same names. Translate
 * chains the item's GetNames, the edit dialog, SaveTranslate and LoadStrings.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Linq;
using System.Data;
using LanguageDefinition = RALLARIO.Winform.Translations.LanguageDefinition;
using LanguageDefinitionCollection = RALLARIO.Winform.Translations.LanguageDefinitionCollection;

namespace VallaFen.Utils
{
    public class TranslationManager
    {
        /// <summary>
        /// The flag is static and so shared by every reader; Translate does nothing while it is
        /// false.
        /// </summary>
        private static bool _translationEnabled;
        public bool TranslationEnabled
        {
            get
            {
                return _translationEnabled;
            }
            set
            {
                _translationEnabled = value;
            }
        }

        /// <summary>
        /// Created lazily on first access, and later calls return the same instance; its
        /// constructor reads or creates the definitions file.
        /// </summary>
        public static TranslationManager Manager
        {
            get
            {
                if (_manager == null)
                {
                    _manager = new TranslationManager();
                }
                return _manager;
            }
        }

        public LanguageDefinitionCollection LanguageDefinitionCollection
        {
            get
            {
                // Built once from the root of the definitions document and cached, so the same
                // collection object is returned afterwards.
                if (_languageDefinitionCollection == null)
                {
                    _languageDefinitionCollection = new LanguageDefinitionCollection();
                    _languageDefinitionCollection.LoadFromXml(_languageDefinitionsDocument.DocumentElement);
                }
                return _languageDefinitionCollection;
            }
        }

        public event EventHandler ActiveLanguageChaged;
        public LanguageDefinition ActiveLanguage 
        {
            get
            {
                return _activeLanguage;
            }
            set
            {
                // Assigning the language that is already active does nothing and raises no event.
                if(value != _activeLanguage)
                {
                    foreach(LanguageDefinition ld in LanguageDefinitionCollection)
                    {
                        // Only a value found in the collection, compared with ==, becomes active
                        // and raises ActiveLanguageChaged; anything else reaches the throw below.
                        if(ld == value)
                        {
                            _activeLanguage = ld;

                            if (this.ActiveLanguageChaged != null)
                            {
                                this.ActiveLanguageChaged(this, EventArgs.Empty);
                            }

                            return;
                        }
                    }
                    throw new Exception("Object not found.");
                }
            }
        }

        public bool SaveTranslate(ITranslatable item, System.Collections.Specialized.NameValueCollection items)
        {
            // A null collection returns false. With no active language nothing is written, yet
            // true is returned.
            if (items != null)
            {
                if (this._activeLanguage != null)
                {
                    XmlNode node = null;
                    // Section element name is "<assembly name>.<type name>", e.g.
                    // "VallaFen.Utils.UtilsText"; GetSection builds the same key, so
                    // both must stay in step.
                    string name = item.GetType().Assembly.GetName().Name + "." + item.GetType().Name;
                    // Enumerating an XmlNode walks its direct children, so only top-level sections
                    // are matched.
                    foreach (XmlNode n in this._activeLanguage.Dictionary.DocumentElement)
                    {
                        if (n.Name == name)
                        {
                            node = n;
                            break;
                        }
                    }
                    // The first save for this type creates its section at the end of the root
                    // element.
                    if (node == null)
                    {
                        node = this._activeLanguage.Dictionary.CreateElement(name);
                        this._activeLanguage.Dictionary.DocumentElement.AppendChild(node);
                    }

                    // RemoveAll clears old entries and any attributes, so afterwards the section
                    // holds exactly the keys in items.
                    node.RemoveAll();
                    for (int i = 0; i < items.Count; i++)
                    {
                        // Each key becomes an element name, so keys must be valid XML names or
                        // CreateElement throws. NameValueCollection joins several values under one
                        // key with commas, for example "A,B".
                        XmlElement elm = this._activeLanguage.Dictionary.CreateElement(items.Keys[i]);
                        elm.SetAttribute("Value", items[items.Keys[i]]);
                        node.AppendChild(elm);
                    }
                    // The dictionary is persisted before the item reloads, so LoadStrings reads
                    // the section that was just written.
                    this._activeLanguage.SaveDictionary();
                    item.LoadStrings();
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool Translate(ITranslatable item)
        {
            // When translation is disabled or no language is active, the item is left untouched
            // and false is returned.
            if (!_translationEnabled || ActiveLanguage == null)
            {
                return false;
            }

            System.Collections.Specialized.NameValueCollection nvc = item.GetNames();
            // The dialog's result goes straight to SaveTranslate, which returns false if that
            // result is null.
            nvc = TranslationDlg.Edit(nvc);

            return this.SaveTranslate(item, nvc);
        }

        /// <summary>
        /// Looks up the section for the runtime type of item, using the same key that SaveTranslate
        /// writes. Returns null when no language is active or no such section exists; otherwise
        /// returns a new collection mapping each child name to its Value attribute.
        /// </summary>
        public System.Collections.Specialized.NameValueCollection GetSection(object item)
        {
            string name;
            name = item.GetType().Assembly.GetName().Name + "." + item.GetType().Name;
            XmlNode node = null;
            if (ActiveLanguage != null)
            {
                foreach (XmlNode n in ActiveLanguage.Dictionary.DocumentElement.ChildNodes)
                {
                    if (n.Name == name)
                    {
                        node = n;
                        break;
                    }
                }
            }
            if (node == null)
            {
                return null;
            }
            else
            {
                System.Collections.Specialized.NameValueCollection nv = new System.Collections.Specialized.NameValueCollection();
                foreach(XmlNode n in node.ChildNodes)
                {
                    // Every child is expected to carry a Value attribute, and a child name that
                    // appears twice yields a comma-joined value.
                    nv.Add(n.Name, n.Attributes["Value"].Value);
                }
                return nv;
            }
        }

        private TranslationManager()
        {
            // The file is located next to this library's assembly, not in the current directory.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string fn = path + Path.DirectorySeparatorChar.ToString() + "LanguageDefinitions.xml";
            this._languageDefinitionsDocument = new XmlDocument();
            try
            {
                // A missing file is replaced by an empty configuration document and saved, so
                // later runs load it. Load or write failures are rethrown out of the constructor
                // and therefore out of Manager.
                if (File.Exists(fn))
                {
                    this._languageDefinitionsDocument.Load(fn);
                }
                else
                {
                    this._languageDefinitionsDocument.LoadXml(@"<?xml version=""1.0"" encoding=""unicode""?><!-- Konfigurační soubor APS Administrator --><configuration></configuration>");
                    this._languageDefinitionsDocument.Save(fn);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Collects translatable texts from cc in three steps: control-tree texts from GetN, then
        /// texts of component fields keyed by field name, then the current value of every
        /// [Translatable] field. A key repeated across these sources is merged, because
        /// NameValueCollection.Add appends; "A" and then "B" under one key reads "A,B".
        /// </summary>
        public static System.Collections.Specialized.NameValueCollection GetNames(object cc)
        {
            System.Collections.Specialized.NameValueCollection nv = new System.Collections.Specialized.NameValueCollection();

            nv.Add(GetN(cc));

            FieldInfo[] fs;
            fs = cc.GetType().GetFields(BindingFlags.Instance
                        | BindingFlags.NonPublic
                        | BindingFlags.Public);

            for (int i = 0; i < fs.Length; i++)
            {
                object objField = fs[i].GetValue(cc);
                string NameField = fs[i].Name;
                if (NameField == null)
                {
                    continue;
                }

                // Only these component types are read here; fields holding other types or null are
                // skipped. Menu entries whose text is "-" are left out, along with empty ones.
                if (objField is MenuItem)
                {
                    MenuItem mi = objField as MenuItem;
                    if (mi.Text != "" && mi.Text != "-")
                    {
                        nv.Add(NameField, mi.Text);
                    }
                    continue;
                }
                else if (objField is ToolStripMenuItem)
                {
                    ToolStripMenuItem mi = objField as ToolStripMenuItem;
                    if (mi.Text != "" && mi.Text != "-")
                    {
                        nv.Add(NameField, mi.Text);
                    }
                    continue;
                }
                else if (objField is ColumnHeader)
                {
                    ColumnHeader mi = objField as ColumnHeader;
                    if (mi.Text != "")
                    {
                        nv.Add(NameField, mi.Text);
                    }
                    continue;
                }
                else if (objField is ToolBarButton)
                {
                    ToolBarButton mi = objField as ToolBarButton;
                    if (mi.Text != "")
                    {
                        nv.Add(NameField, mi.Text);
                    }
                    continue;
                }
                else if (objField is ToolStripButton)
                {
                    ToolStripButton mi = objField as ToolStripButton;
                    if (mi.Text != "")
                    {
                        nv.Add(NameField, mi.Text);
                    }
                    continue;
                }
                else if (objField is ToolStripSplitButton)
                {
                    ToolStripSplitButton mi = objField as ToolStripSplitButton;
                    if (mi.Text != "")
                    {
                        nv.Add(NameField, mi.Text);
                    }
                    continue;
                }
                else if (objField is DataGridViewColumn)
                {
                    DataGridViewColumn cb = objField as DataGridViewColumn;
                    if (cb.HeaderText != "")
                    {
                        nv.Add(NameField, cb.HeaderText);
                    }
                    continue;
                }
            }

            // Static and instance fields are included here; GetValue(cc) below ignores the target
            // for static fields.
            fs = cc.GetType().GetFields(BindingFlags.Instance
                        | BindingFlags.Static
                        | BindingFlags.Public
                        | BindingFlags.NonPublic);
            for (int i = 0; i < fs.Length; i++)
            {
                if (fs[i] != null && fs[i].Name != null)
                {
                    // Attributes are read including inherited ones. The value is taken through
                    // ToString, so a marked field must not be null at this point.
                    object[] atrs = fs[i].GetCustomAttributes(true);
                    foreach (object atr in atrs)
                    {
                        if (atr is TranslatableAttribute)
                        {
                            nv.Add(fs[i].Name, fs[i].GetValue(cc).ToString());
                        }
                    }
                }
            }
            return nv;
        }
        
        /// <summary>
        /// Walks the control tree. It adds the root's Name and Text pair unless either is empty or
        /// the root is a ToolStripContainer. It then visits only children of the listed types,
        /// adding leaves directly and recursing into those that have children. Children of any
        /// other type, such as text boxes, are skipped together with all their descendants.
        /// </summary>
        private static System.Collections.Specialized.NameValueCollection GetN(object oo)
         {
            System.Collections.Specialized.NameValueCollection nv = new System.Collections.Specialized.NameValueCollection();
            
            if (!(oo is Control))
            {
                return nv;
            }
           
            Control cc = oo as Control;

            if (cc.Text != "" && cc.Name != "" && !(cc is ToolStripContainer))
            {
                nv.Add(cc.Name, cc.Text);
            }
            foreach (Control c in cc.Controls)
            {
                if (
                   c is Label ||
                   c is Button ||
                   c is CheckBox ||
                   c is RadioButton ||
                   c is GroupBox ||
                   c is TabPage ||
                   c is LinkLabel ||
                   c is TabControl ||
                   c is Panel ||
                   c is SplitContainer ||
                   c is ToolStripContainer
                  )
                {
                    // A container child is added by the recursive call at its own top. For
                    // example, a Panel named p1 with text "T" holding one Label yields entries for
                    // both p1 and the label.
                    if (c.Controls.Count <= 0)
                    {
                        if (c.Text != "" && c.Name != "")
                        {
                            nv.Add(c.Name, c.Text);
                        }
                    }
                    else
                    {
                        nv.Add(GetN(c));
                    }
                }
            }

            return nv;
         }

        /// <summary>
        /// Maps each column's MappingName to its header text, using the first table style; the grid
        /// needs at least one table style.
        /// </summary>
        public static System.Collections.Specialized.NameValueCollection GetGrid(System.Windows.Forms.DataGrid dg)
        {
            System.Collections.Specialized.NameValueCollection nv = new System.Collections.Specialized.NameValueCollection();
            foreach (DataGridColumnStyle column in dg.TableStyles[0].GridColumnStyles)
            {
                nv.Add(column.MappingName, column.HeaderText);
            }
            return nv;
        }

        /// <summary>
        /// Uses the type of cc itself to choose the section.
        /// </summary>
        public static void LoadStrings(object cc)
        {
            LoadStrings(cc, cc);
        }

        /// <summary>
        /// kam selects the section by its type and cc receives the texts. The control tree is
        /// applied first through FillStrings, then the component fields, then the [Translatable]
        /// fields. When no section is found nothing changes, so the defaults remain.
        /// </summary>
        public static void LoadStrings(object cc, object kam)
        {
            System.Collections.Specialized.NameValueCollection nv = TranslationManager.Manager.GetSection(kam);
            if (nv != null)
            {
                FillStrings(cc, nv);

                FieldInfo[] fs;
                fs = cc.GetType().GetFields(BindingFlags.Instance
                        | BindingFlags.NonPublic
                        | BindingFlags.Public);

                for (int i = 0; i < fs.Length; i++)
                {
                    object objField = fs[i].GetValue(cc);
                    string NameField = fs[i].Name;
                    // A field name without an entry is skipped, so untranslated items keep their
                    // current text.
                    if (nv[NameField] == null)
                    {
                        continue;
                    }

                    // The same seven component types that GetNames reads, so each component text
                    // it collected by field name can be written back here.
                    if (objField is MenuItem)
                    {
                        (objField as MenuItem).Text = nv[NameField];
                        continue;
                    }
                    else if (objField is ColumnHeader)
                    {
                        (objField as ColumnHeader).Text = nv[NameField];
                        continue;
                    }
                    else if (objField is ToolBarButton)
                    {
                        (objField as ToolBarButton).Text = nv[NameField];
                        continue;
                    }
                    else if (objField is ToolStripButton)
                    {
                        (objField as ToolStripButton).Text = nv[NameField];
                        continue;
                    }
                    else if (objField is ToolStripMenuItem)
                    {
                        (objField as ToolStripMenuItem).Text = nv[NameField];
                        continue;
                    }
                    else if (objField is ToolStripSplitButton)
                    {
                        (objField as ToolStripSplitButton).Text = nv[NameField];
                        continue;
                    }
                    else if (objField is DataGridViewColumn)
                    {
                        (objField as DataGridViewColumn).HeaderText = nv[NameField];
                        continue;
                    }
                }

                fs = cc.GetType().GetFields(BindingFlags.Instance
                            | BindingFlags.Static
                            | BindingFlags.Public
                            | BindingFlags.NonPublic);
                for (int i = 0; i < fs.Length; i++)
                {
                    if (fs[i] != null && fs[i].Name != null)
                    {
                        object[] atrs = fs[i].GetCustomAttributes(true);
                        foreach (object atr in atrs)
                        {
                            if (atr is TranslatableAttribute)
                            {
                                if (nv[fs[i].Name] != null)
                                {
                                    // SetValue ignores cc for static fields, so for a class such
                                    // as UtilsText the shared static strings are replaced for
                                    // every user.
                                    fs[i].SetValue(cc, nv[fs[i].Name]);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Unlike GetN, this recurses into every control that has children, whatever its type. It
        /// sets Text on any control reached whose Name has an entry, including the root of each
        /// recursion.
        /// </summary>
        private static void FillStrings(object oo, System.Collections.Specialized.NameValueCollection items)
        {
            if (!(oo is Control))
            {
                return;
            }
            Control cc = oo as Control;

            if (items[cc.Name] != null)
            {
                cc.Text = items[cc.Name];
            }
            foreach (Control c in cc.Controls)
            {
                if (c.Controls.Count <= 0)
                {
                    if (items[c.Name] != null)
                    {
                        c.Text = items[c.Name];
                    }
                }
                else
                {
                    FillStrings(c, items);
                }
            }
        }

        /// <summary>
        /// Reverse of GetGrid: replaces header texts from the section of cc by MappingName and
        /// leaves columns without an entry unchanged.
        /// </summary>
        public static void LoadGrid(System.Windows.Forms.DataGrid dg, object cc)
        {
            System.Collections.Specialized.NameValueCollection nv = TranslationManager.Manager.GetSection(cc);

            if (nv != null)
            {
                foreach (DataGridColumnStyle column in dg.TableStyles[0].GridColumnStyles)
                {
                    if (nv[column.MappingName] != null)
                    {
                        column.HeaderText = nv[column.MappingName];
                    }
                }
            }
        }

        /// <summary>
        /// Returns the translated text for key in the section of cc, or null when the section or
        /// the key is missing.
        /// </summary>
        public static string LoadItem(string key, object cc)
        {
            System.Collections.Specialized.NameValueCollection nv = TranslationManager.Manager.GetSection(cc);

            if (nv != null)
            {
                if (nv[key] != null)
                {
                    return nv[key];
                }
            }
            return null;
        }

        /// <summary>
        /// Overwrites values in nv in place with the entries of the section of cc whose key
        /// matches. Keys of nv that are absent from the section keep their values.
        /// </summary>
        public static void LoadNameValue(System.Collections.Specialized.NameValueCollection nv, object cc)
        {
            System.Collections.Specialized.NameValueCollection nvc = TranslationManager.Manager.GetSection(cc);

            if (nvc != null)
            {
                for (int i = 0; i < nv.Count; i++)
                {
                    for (int j = 0; j < nvc.Count; j++)
                    {
                        // The comparison uses string ==, so it is case-sensitive, although
                        // NameValueCollection lookups are case-insensitive by default.
                        if (nv.GetKey(i) == nvc.GetKey(j))
                        {
                            nv.Set(nv.GetKey(i), nvc[j]);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flattens the active language into section-dot-key entries; section S with child K gives
        /// "S.K". Returns null when no language is active, and Dictionary.Add throws if a
        /// section-and-key pair appears twice.
        /// </summary>
        public Dictionary<string, string> GetAllStrings()
        {
            if (this.ActiveLanguage == null)
            {
                return null;
            }
            Dictionary<string, string> dictionary = new Dictionary<string, string>();

            foreach (XmlNode n in ActiveLanguage.Dictionary.DocumentElement.ChildNodes)
            {
                string section = n.Name + ".";
                foreach (XmlNode nChil in n.ChildNodes)
                {
                    dictionary.Add(section + nChil.Name, nChil.Attributes["Value"].Value);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Switches the active language to reference and then to target. Each actual change raises
        /// ActiveLanguageChaged, and target is left active on return. Keys found only in reference
        /// go to debug output rather than the report, and keys found only in target are not
        /// examined.
        /// </summary>
        public static StringBuilder CheckFormatStrings(LanguageDefinition reference, LanguageDefinition target)
        {
            Manager.ActiveLanguage = reference;
            var ref_dic = Manager.GetAllStrings();

            Manager.ActiveLanguage = target;
            var target_dic = Manager.GetAllStrings();

            StringBuilder result = new StringBuilder();
            result.AppendLine("Resource strings format check");
            result.AppendLine("  Reference language: " + reference.ToString());
            result.AppendLine("  Target language: " + target.ToString());

            // The loop runs over the reference keys, so the reference language decides which
            // entries are checked.
            foreach (string key in ref_dic.Keys)
            {
                if (target_dic.ContainsKey(key))
                {
                    var r = CheckFormatParametres(key, ref_dic[key], target_dic[key]);
                    if(r.Length > 0)
                    {
                        result.Append(r);
                    }
                }
                else
                {
                    Debug.WriteLine("Missing key: " + key + " " + ref_dic[key]);
                }
            }

            return result;
        }

        /// <summary>
        /// Matches an unescaped opening brace, after any run of doubled braces, followed by one
        /// digit. The lazy group matches nothing, so a match such as "{0" or "{{{1" holds no
        /// closing brace. "{12}" yields "{1", and "{{0}}" is not matched at all.
        /// </summary>
        const string _checkFormatPattern = @"(?<!\{)(?>\{\{)*\{\d(.*?)";

        /// <summary>
        /// Reports a key when the total matches, the distinct matches or the highest index plus one
        /// differ between the two strings; an empty builder means the strings agree.
        /// </summary>
        static StringBuilder CheckFormatParametres(string key, string referenceFormat, string targetFormat)
        {
            StringBuilder r = new StringBuilder();
            MatchCollection mcA = Regex.Matches(referenceFormat, _checkFormatPattern);
            int totalMatchedA = mcA.Count;
            int uniqueMatchedA = mcA.OfType<Match>().Select(m => m.Value).Distinct().Count();
            // Braces are stripped before parsing, and the count is the highest index plus one.
            // "{0} of {1}, {0}" gives total 3, unique 2 and parameters 2, while "{2}" alone gives
            // 3 parameters.
            int parametresMatchedA = uniqueMatchedA == 0 ? 0 : mcA.OfType<Match>().Select(m => m.Value).Distinct().Select(m => int.Parse(m.Replace("{", string.Empty))).Max() + 1;


            MatchCollection mcB = Regex.Matches(targetFormat, _checkFormatPattern);
            int totalMatchedB = mcB.Count;
            int uniqueMatchedB = mcB.OfType<Match>().Select(m => m.Value).Distinct().Count();
            int parametresMatchedB = uniqueMatchedB == 0 ? 0 : mcB.OfType<Match>().Select(m => m.Value).Distinct().Select(m => int.Parse(m.Replace("{", string.Empty))).Max() + 1;

            // For example, reference "{0} of {1}" against target "{0} of {0}" gives totals 2 and 2
            // but unique counts 2 and 1, so a warning is written.
            if (totalMatchedA != totalMatchedB || uniqueMatchedA != uniqueMatchedB || parametresMatchedA != parametresMatchedB)
            {
                r.AppendLine("Format warning: " + key + System.Environment.NewLine +  "  Reference: " + referenceFormat + System.Environment.NewLine + "  Target: " + targetFormat);
                r.AppendLine(string.Format("  Total matches: {0} - {1}", totalMatchedA, totalMatchedB));
                r.AppendLine(string.Format("  Unique matches: {0} - {1}", uniqueMatchedA, uniqueMatchedB));
                r.AppendLine(string.Format("  Parameter matches: {0} - {1}", parametresMatchedA, parametresMatchedB));
            }

            return r;
        }

        private static TranslationManager _manager = null;
        /// <summary>
        /// Loaded in the constructor and read once, when LanguageDefinitionCollection is first
        /// built.
        /// </summary>
        private XmlDocument _languageDefinitionsDocument;
        private LanguageDefinitionCollection _languageDefinitionCollection;
        /// <summary>
        /// Backing field for ActiveLanguage. Being public, it can be assigned without the
        /// collection check or the change event.
        /// </summary>
        public LanguageDefinition _activeLanguage;
    }

   
}

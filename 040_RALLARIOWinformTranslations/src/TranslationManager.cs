/*
 * Keeps one shared manager that loads a language definitions XML file, tracks the active language
 * and stores string sections in that language's dictionary document. Static helpers gather
 * name/text pairs from a form or control by walking its child controls and, by reflection, its
 * fields. Other helpers later push stored texts back onto the same members. Sections are keyed by
 * the object's assembly name plus type name, so GetSection, SaveTranslate and the LoadStrings
 * overloads all meet on the same XML element. Translate ties these together: it gathers names,
 * passes them to TranslationDlg.Edit, writes the result into the dictionary and raises
 * ActiveLanguageChanged.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Globalization;
using RALLARIO.Winform.Configuration;

namespace RALLARIO.Winform.Translations
{
	public class TranslationManager
	{
		/// <summary>
		/// The constructor reads this only once, so it must be set before the first read of
		/// Manager; when non-empty it replaces the default path beside the executing assembly.
		/// </summary>
		public static string LanguageFilesPath = string.Empty;
		/// <summary>
		/// Static, so the instance property TranslationEnabled reads and writes one flag shared by
		/// every caller; Translate returns false while it is false.
		/// </summary>
		private static bool _translationEnabled = false;
		private static TranslationManager _manager = null;
		private XmlDocument _languageDefinitionsDocument;
		private LanguageDefinitionCollection _languageDefinitionCollection;

		public LanguageDefinition _activeLanguage;

		public bool TranslationEnabled
		{
			set
			{
				_translationEnabled = value;
			}
			get
			{
				return _translationEnabled;
			}
		}

		public static TranslationManager Manager
		{
			get
			{
				// Created lazily on first read; the constructor loads or creates the definitions
				// file at that moment.
				if (_manager==null)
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
				try
				{
					// Built on first read from the root element of the definitions document and
					// cached; later changes to that document are not read again.
					if (_languageDefinitionCollection==null)
					{
						_languageDefinitionCollection = new LanguageDefinitionCollection();
						_languageDefinitionCollection.LoadFromXml(_languageDefinitionsDocument.DocumentElement);
					}
					return _languageDefinitionCollection;
				}
				catch
				{
					throw;
				}
			}
		}

		public event System.EventHandler ActiveLanguageChanged;

		public LanguageDefinition ActiveLanguage
		{
			// Assigning the current value does nothing. Otherwise the value must equal an entry of
			// LanguageDefinitionCollection by ==. On a match it becomes active, a DiaText loads
			// its strings and ActiveLanguageChanged fires. When nothing matches, including null,
			// an exception is thrown.
			set
			{
				if (value!=_activeLanguage)
				{
					foreach (LanguageDefinition l in LanguageDefinitionCollection)
					{
						if (l == value)
						{
							_activeLanguage = l;
							DiaText dia=new DiaText();
							dia.LoadStrings();
							if (this.ActiveLanguageChanged!=null)
							{
								ActiveLanguageChanged(this, System.EventArgs.Empty);
							}
							return;
						}
					}
					if (value!=null)
					{
						throw(new System.Exception(string.Format("Required language definition \"{0}\" not found.", value.ToString())));
					}
					else
					{
						throw(new System.Exception("Required language definition is null."));
					}
				}
			}
			get
			{
				return _activeLanguage;
			}
		}

		/// <summary>
		/// Replaces the whole section for the item's type in the active dictionary with items,
		/// saves the dictionary and makes the item reload. Returns true for any non-null items,
		/// even when no language is active and nothing is written; returns false for null items.
		/// </summary>
		public bool SaveTranslate(ITranslatable item, NameValueCollection items)
		{
			if (items!=null)
			{
				if (_activeLanguage!=null)
				{
					XmlNode node = null;
					// Example: type MainForm in assembly App gives the element name App.MainForm,
					// the same key GetSection builds.
					string nodeName = item.GetType().Assembly.GetName().Name+"."+item.GetType().Name;
				
					foreach(XmlNode n in _activeLanguage.Dictionary.DocumentElement)
					{
						if (n.Name==nodeName)
						{
							node = n; break;
						}
					}
				
					if (node==null)
					{
						node = _activeLanguage.Dictionary.CreateElement(nodeName);
						_activeLanguage.Dictionary.DocumentElement.AppendChild(node);
					}
					// RemoveAll clears the old child elements and attributes, so keys left out of
					// items do not survive the save.
					node.RemoveAll();
					for (int i=0;i < items.Count; i++)
					{
						// Each key becomes an element name, so keys must be valid XML names; the
						// text goes into the Value attribute that GetSection reads back.
						XmlElement elem = _activeLanguage.Dictionary.CreateElement(items.Keys[i]);
						elem.SetAttribute("Value", items[items.Keys[i]]);
						node.AppendChild(elem);
					}
					_activeLanguage.SaveDictionary();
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
			return Translate(item, null);
		}

		public bool Translate(ITranslatable item, Form owner)
		{
			// Returns false without showing the dialog when translation is disabled or no language
			// is active.
			if (!_translationEnabled || _activeLanguage==null)
			{
				return false;
			}

			NameValueCollection items = item.GetNames();
			items = TranslationDlg.Edit(items, _activeLanguage.Name, owner);

			bool isTranslated = SaveTranslate(item, items);
			// The event fires only after a save; SaveTranslate has already made the item reload
			// its strings.
			if (isTranslated && this.ActiveLanguageChanged!=null)
			{
				ActiveLanguageChanged(this, System.EventArgs.Empty);
			}

			return isTranslated;
		}

		public NameValueCollection GetSection(object item)
		{
			// Returns null when no language is active or no child element has the type's section
			// name. Otherwise returns one entry per child element, taken from its Value attribute.
			// Only the first element with that name is used.
			string sectionName = item.GetType().Assembly.GetName().Name+"."+item.GetType().Name;
			XmlNode section = null;
			if (this.ActiveLanguage!=null)
			{
				foreach(XmlNode n in this.ActiveLanguage.Dictionary.DocumentElement.ChildNodes)
				{
					if (n.Name==sectionName)
					{
						section = n;
						break;
					}
				}
			}
		
			if (section==null)
			{
				return null;
			}
			else
			{
				NameValueCollection _NV = new NameValueCollection();
				foreach (XmlNode node in section.ChildNodes)
				{
					// Every child node must carry a Value attribute; a node without one makes this
					// line throw.
					_NV.Add(node.Name, node.Attributes["Value"].Value);
				}
			
				return _NV;
			}
		}

		/// <summary>
		/// Private, so the only instance comes from Manager. When the definitions file does not
		/// exist, an empty configuration document is written at that path, so later runs load it
		/// instead.
		/// </summary>
		private TranslationManager()
		{
			string definitionsLocation = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+System.IO.Path.DirectorySeparatorChar.ToString()+"LanguageDefinitions.xml";
			if (LanguageFilesPath.Length>0)
			{
				definitionsLocation = LanguageFilesPath;
			}
			_languageDefinitionsDocument = new System.Xml.XmlDocument();
			try {
				if (File.Exists(definitionsLocation))
				{
					_languageDefinitionsDocument.Load(definitionsLocation);
				}
				else
				{ // create language definition file
					_languageDefinitionsDocument.LoadXml(@"<?xml version=""1.0"" encoding=""unicode""?><!-- RALLARIO.Winforms.Translations language definition file --><configuration></configuration>");
					_languageDefinitionsDocument.Save(definitionsLocation);
				}
		
			} catch { throw; }
		}

		public static NameValueCollection GetNames(object control)
		{
			return GetNames(control, false);
		}

		/// <summary>
		/// Collects name/text pairs in two passes. The first takes the control tree via GetN, then
		/// each instance field holding one of the listed menu, toolbar or column types with
		/// non-empty text, keyed by the field name. Menu items whose text is "-" are skipped.
		/// </summary>
		public static NameValueCollection GetNames(object control, bool containTranslatableUserControls)
		{
			NameValueCollection controls = new NameValueCollection();
			// Add merges collections; a name added twice keeps both values, which the indexer
			// returns joined by a comma.
			controls.Add(GetN(control));
			FieldInfo[] fields;
			fields = control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			for(int i = 0; i < fields.Length; i++)
			{
				object c = fields[i].GetValue(control);
				string name = fields[i].Name;
				if (name!=null)
				{
					if (c is MenuItem)
					{
						MenuItem mi = c as MenuItem;
						if ((mi.Text!="") && (mi.Text!="-"))
						{
							controls.Add(name,mi.Text);
						}
					}
					else
						if (c is ToolStripMenuItem)
					{
						ToolStripMenuItem mi = c as ToolStripMenuItem;
						if ((mi.Text!="") && (mi.Text!="-"))
						{
							controls.Add(name,mi.Text);
						}
					}
						else
						if (c is ColumnHeader)
					{
						ColumnHeader col = c as ColumnHeader;
						if (col.Text!="")
						{
							controls.Add(name,col.Text);
						}
					}
						else
						if (c is ToolBarButton)
					{
						ToolBarButton toolBarButton = c as ToolBarButton;
						if (toolBarButton.Text!="")
						{
							controls.Add(name,toolBarButton.Text);
						}
					}
						else
						if (c is ToolStripButton)
					{
						ToolStripButton toolBarButton = c as ToolStripButton;
						if (toolBarButton.Text!="")
						{
							controls.Add(name,toolBarButton.Text);
						}
					}
						else
						if (c is ToolStripSplitButton)
					{
						ToolStripSplitButton toolBarButton = c as ToolStripSplitButton;
						if (toolBarButton.Text!="")
						{
							controls.Add(name,toolBarButton.Text);
						}
					}
						else
						if (c is DataGridViewColumn)
					{
						DataGridViewColumn gridColumn = c as DataGridViewColumn;
						if (gridColumn.HeaderText!="")
						{
							controls.Add(name,gridColumn.HeaderText);
						}
					}
						else
						if (containTranslatableUserControls && c is ITranslatable && c is UserControl)
					{
						// A nested translatable UserControl's names are prefixed with its Name and
						// an underscore. For example, control ucAddress with key lblStreet becomes
						// ucAddress_lblStreet, and LoadStrings strips that prefix off again.
						NameValueCollection nv = (c as ITranslatable).GetNames();
						for (int j=0; j<nv.AllKeys.Length; j++)
						{
							controls.Add(string.Format("{0}_{1}", (c as UserControl).Name, nv.AllKeys[j]), nv[j]);
						}
					}
				}
			}
			// This second pass also covers static fields. Any field marked with
			// TranslatableAttribute contributes its current value's text under the field name.
			fields = control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
			for (int i=0; i<fields.Length; i++)
			{


				if (fields[i]!=null && fields[i].Name!=null)
				{
					foreach(object attr in fields[i].GetCustomAttributes(true))
					{
						if(attr is TranslatableAttribute)
						{
							controls.Add(fields[i].Name, fields[i].GetValue(control).ToString());
						}
					}
				}
			}
			return controls;
		}
		private static NameValueCollection GetN(object oo)
		{
			NameValueCollection controls = new NameValueCollection();
			// Returns an empty collection for objects that are not controls. The control itself is
			// recorded unless its Text or Name is empty or it is a ToolStripContainer.
			if (!(oo is Control))
			{
				return controls;
			}
			Control c = oo as Control;
			if (c.Text!="" && c.Name!="" && !(c is ToolStripContainer))
			{
				controls.Add(c.Name, c.Text);
			}
			if (c!=null)
			{
				foreach (Control child in c.Controls)
				{
					// Descends only through these child types; other children and everything under
					// them are not collected.
					if (child is Label ||
						child is Button ||
						child is CheckBox ||
						child is RadioButton ||
						child is GroupBox ||
						child is TabPage ||
						child is LinkLabel ||
						child is TabControl ||
						child is Panel ||
						child is SplitContainer ||
						child is ToolStripContainer)
					{
						// A child without children is recorded directly. A child with children is
						// handled by the recursive call, which records it under the same rules as
						// the top control.
						if (child.Controls.Count<=0)
						{
							if (child.Text!="" && child.Name!="")
							{
								controls.Add(child.Name, child.Text);
							}
						}
						else
						{
							controls.Add(GetN(child));
						}
					}
				}
			}
			return controls;
		}

		public static NameValueCollection GetGrid(System.Windows.Forms.DataGrid dg)
		{
			NameValueCollection controls = new NameValueCollection();
			// Reads only the first table style; keys are the column mapping names, which LoadGrid
			// looks up.
			foreach (DataGridColumnStyle cs in dg.TableStyles[0].GridColumnStyles)
			{
				controls.Add(cs.MappingName, cs.HeaderText);
			}

			return controls;
		}

		public static void LoadStrings(object control)
		{
			try
			{
				LoadStrings(control, control, false);
			}
			catch
			{
				throw;
			}
		}

		public static void LoadStrings(object control, bool containTranslatableUserControls)
		{
			try
			{
				LoadStrings(control, control, containTranslatableUserControls);
			}
			catch
			{
				throw;
			}
		}

		public static void LoadStrings(object control, object kam)
		{
			try
			{
				LoadStrings(control, kam, false);
			}
			catch
			{
				throw;
			}
		}

		private static void LoadStrings(object control, object kam, bool containTranslatableUserControls, NameValueCollection items)
		{
			// Does nothing when items is null. Otherwise it applies texts in three steps: first
			// the control tree by Name via FillStrings, then instance fields by field name for the
			// same types GetNames reads, then fields marked with TranslatableAttribute, including
			// static ones.
			try
			{
				if (items!=null)
				{
					FillStrings(control, items);
	
					FieldInfo[] fields;
					fields = control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
					for(int i = 0; i < fields.Length; i++)
					{
						object c = fields[i].GetValue(control);
						string name = fields[i].Name;
						
						// A field whose own name is a key in items is set directly; only fields
						// without such an entry are checked as nested translatable user controls.
						if (items[name]!=null)
						{
							if (c is MenuItem)
							{
								(c as MenuItem).Text = items[name];
							}
								else
								if (c is ColumnHeader)
							{
								(c as ColumnHeader).Text = items[name];
							}
								else
								if (c is ToolBarButton)
							{
								(c as ToolBarButton).Text = items[name];
							}
								else
								if (c is ToolStripButton)
							{
								(c as ToolStripButton).Text = items[name];
							}
								else
								if (c is ToolStripMenuItem)
							{
								(c as ToolStripMenuItem).Text = items[name];
							}
								else
								if (c is ToolStripSplitButton)
							{
								(c as ToolStripSplitButton).Text = items[name];
							}
								else
								if (c is DataGridViewColumn)
							{
								(c as DataGridViewColumn).HeaderText = items[name];
							}
						}
						else
							if (containTranslatableUserControls && c is ITranslatable && c is UserControl)
						{
							NameValueCollection nv = (c as ITranslatable).GetNames();
							NameValueCollection nv2=new NameValueCollection();
							for (int j=0; j<nv.AllKeys.Length; j++)
							{
								// Keys carrying the UserControl's Name prefix are mapped back to
								// the child's own keys. The child receives only these and applies
								// them to itself, and its own section is not looked up.
								if (items[string.Format("{0}_{1}", (c as UserControl).Name, nv.Keys[j])]!=null)
								{
									nv2.Add(nv.Keys[j], items[string.Format("{0}_{1}", (c as UserControl).Name, nv.GetKey(j))]);
								}
							}
							LoadStrings(c, c, false, nv2);
						}
					}
                    
					fields = control.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static);
				
					for (int j=0; j<fields.Length; j++)
					{
						if (fields[j]!=null && fields[j].Name!=null)
						{
							foreach(object attr in fields[j].GetCustomAttributes(true))
							{
								if(attr is TranslatableAttribute && items[fields[j].Name]!=null)
								{
									// SetValue stores a string, so marked fields must accept a
									// string value.
									fields[j].SetValue(control, items[fields[j].Name]);
								}
							}
						}
					}
				}
			}
			catch
			{
			    throw;
			}
		}

		public static void LoadStrings(object control, object kam, bool containTranslatableUserControls)
		{
			try
			{
				// All public LoadStrings overloads end here. kam only chooses which section is
				// read, while control receives the texts, so one object's strings can be applied
				// to another.
				LoadStrings(control, kam, containTranslatableUserControls, Manager.GetSection(kam));
			}
			catch
			{
				throw;
			}
		}

		private static void FillStrings(object oo, NameValueCollection items)
		{
			try
			{
				if (!(oo is Control))
				{
					return;
				}
				Control c = oo as Control;
				// Unlike GetN, this descends into every child type. A child with children gets its
				// own Text through the recursive call, and a leaf child is matched by Name
				// directly.
				if (items[c.Name]!=null)
				{
					c.Text = items[c.Name];
				}
				if (c!=null)
				{
					foreach (Control child in c.Controls)
					{
						if (child.Controls.Count<=0)
						{
							if (items[child.Name]!=null)
							{
								child.Text = items[child.Name];
							}
						}
						else
						{
							FillStrings(child, items);
						}
					}
				}
			}
			catch
			{
				throw;
			}
		}

		public static void LoadGrid(System.Windows.Forms.DataGrid dg, object cc)
		{
			NameValueCollection items = Manager.GetSection(cc);
			// Headers stay unchanged when the section is missing or has no key for a column.
			if (items!=null)
			{
				foreach (DataGridColumnStyle cs in dg.TableStyles[0].GridColumnStyles)
				{
					if (items[cs.MappingName]!=null)
					{
						cs.HeaderText = items[cs.MappingName];		
					}	
				}
			}
		}

		public static string LoadItem(string key, object cc)
		{
			NameValueCollection items = Manager.GetSection(cc);
			// Null means either no section or no such key; the caller cannot tell which.
			if (items!=null && items[key]!=null)
			{
				return items[key];
			}
			return null;
		}

		public static void LoadNameValue(NameValueCollection nv, object cc)
		{
			NameValueCollection items = Manager.GetSection(cc);
			// Only keys already in nv are updated from the section. Extra section keys are
			// ignored, and unmatched nv entries keep their values. Keys are compared
			// case-sensitively.
			if (items!=null)
			{
				for (int i=0; i<nv.Count; i++)
				{
					for (int j=0; j<items.Count; j++)
					{
						if (nv.GetKey(i)==items.GetKey(j))
						{
							nv.Set(nv.GetKey(i), items[j]);
							break;
						}
					}
				}
			}
		}

		public static LanguageDefinition GetLanguage(NameValueCollection configuration)
		{
			// Tries three case-insensitive matches on Code in order: the configuration's
			// ActiveLanguage entry, then the current UI culture's two-letter code (for example
			// "de"), then "EN". Returns null when none match.
			foreach(LanguageDefinition l in Manager.LanguageDefinitionCollection)
			{
				if (String.Compare(l.Code, configuration["ActiveLanguage"], true)==0)
				{
					return l;
				}
			}

			string currentCulture=CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			foreach(LanguageDefinition l in Manager.LanguageDefinitionCollection)
			{
				if (String.Compare(currentCulture, l.Code, true, CultureInfo.InvariantCulture)==0)
				{
					return l;
				}
			}
			foreach(LanguageDefinition l in Manager.LanguageDefinitionCollection)
			{
				if (String.Compare("EN", l.Code, true, CultureInfo.InvariantCulture)==0)
				{
					return l;
				}
			}
			return null;
		}

		/// <summary>
		/// Uses Set, so a cfg that already holds ActiveLanguage has its value replaced.
		/// </summary>
		public static NameValueCollection SetLanguage(NameValueCollection cfg)
		{
			try 
			{
				// With no active language, cfg is returned unchanged.
				if (Manager.ActiveLanguage!=null)
				{
					cfg.Set("ActiveLanguage", Manager.ActiveLanguage.Code);
				}
				return cfg;
			} catch {throw;}
		}
	}
}

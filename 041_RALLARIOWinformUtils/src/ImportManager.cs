using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Reflection;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Collections.Specialized;
using RALLARIO.Winform.Translations;

namespace RALLARIO.Winform.Utils
{
	/// <summary>
	/// Class representing an attribute that indicates a Property is importable outside using external data.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ImportableAttribute : System.Attribute
	{
		private string _descriptionKey = string.Empty;
		private bool _required = false;
		private bool _emptyValueAllowed = false;

		/// <summary>
		/// descriptionKey must match an entry in ImportDescriptions.Descriptions, otherwise
		/// Description shows "N/A".
		/// </summary>
		public ImportableAttribute(string descriptionKey, bool required, bool emptyValueAllowed)
		{
			_descriptionKey = descriptionKey;
			_required = required;
			_emptyValueAllowed = emptyValueAllowed;
		}

		/// <summary>
		/// Description of the property.
		/// </summary>
		public string Description
		{
			get 
			{
				// NameValueCollection returns null for a missing key, which is why "N/A" is the
				// fallback.
				if (ImportDescriptions.Descriptions[_descriptionKey] != null)
					return ImportDescriptions.Descriptions[_descriptionKey];
				else
					return "N/A";
			}
		}
		/// <summary>
		/// Indicates if the property is required to be imported.
		/// </summary>
		public bool Required
		{
			get { return _required; }
		}
		/// <summary>
		/// Indicates if it is allowed for the proeprty to have empty value.
		/// </summary>
		public bool EmptyValueAllowed
		{
			get { return _emptyValueAllowed; }
		}
	}

	/// <summary>
	/// Language descriptions of import parameters. Override this class for your specific needs.
	/// </summary>
	public class ImportDescriptions : ITranslatable
	{
		static NameValueCollection _descriptions = null;
		public static NameValueCollection Descriptions
		{
			get 
			{
				// Built lazily and cached. A language change clears the cache, so the next read
				// rebuilds it in the new language.
				if (_descriptions == null)
				{
					ImportDescriptions id = new ImportDescriptions();
					_descriptions = id.GetNames();

					TranslationManager.Manager.ActiveLanguageChanged += new EventHandler(Manager_ActiveLanguageChaged);
				}

				return _descriptions; 
			}
			set
			{
				// An assigned collection is used until the next language change clears it.
				_descriptions = value;
			}
		}

		static void Manager_ActiveLanguageChaged(object sender, EventArgs e)
		{
			_descriptions = null;
		}

		[Translatable]
		public static string rshCardLabel = "Label";
		[Translatable]
		public static string rshCardID = "Card ID";
		[Translatable]
		public static string rshFirstName = "First name";
		[Translatable]
		public static string rshLastName = "Last name";
		[Translatable]
		public static string rshNote = "Note";

		[Translatable]
		public static string rsiLoginName = "Person.Login name";
		[Translatable]
		public static string rsiLoginPassword = "Person.Login password";
		[Translatable]
		public static string rsiName = "Person.Name";
		[Translatable]
		public static string rsiSurname = "Person.Surname";
		[Translatable]
		public static string rsiTitle = "Person.Title";
		[Translatable]
		public static string rsiWorkplace = "Person.Workplace";
		[Translatable]
		public static string rsiWorkFunction = "Person.Function";
		[Translatable]
		public static string rsiPersonalNumber = "Person.Personal number";
		[Translatable]
		public static string rsiMobile = "Person.Mobile";
		[Translatable]
		public static string rsiHRKey1 = "Person.External key 1";
		[Translatable]
		public static string rsiHRKey2 = "Person.External key 2";

		[Translatable]
		public static string rsiRoomName = "Designation";
		[Translatable]
		public static string rsiRoomDescription = "Note";

		

		[Translatable]
		public static string rsiName1 = "Person.Name 1";
		[Translatable]
		public static string rsiName2 = "Person.Name 2";
		[Translatable]
		public static string rsiFamily = "Person.Family";
		[Translatable]
		public static string rsiTitle1 = "Person.Title 1";
		[Translatable]
		public static string rsiTitle2 = "Person.Title 2";
		[Translatable]
		public static string rsiNote = "Person.Note";

		[Translatable]
		public static string rsiBuilding = "Person.Building";
		[Translatable]
		public static string rsiEntrance = "Person.Entrance";
		[Translatable]
		public static string rsiFlat = "Person.Flat";
		[Translatable]
		public static string rsiPhone = "Person.Phone";
		[Translatable]
		public static string rsiEmail = "Person.E-Mail";
		[Translatable]
		public static string rsiPIN = "Person.PIN";

		[Translatable]
		public static string rsiCardCode = "Card.Code";
		[Translatable]
		public static string rsiCardDescription = "Card.Description";

		[Translatable]
		public static string rsiGender = "Person.Gender";
		[Translatable]
		static string rsiPersonalCardType = "Person.CardType";

		public NameValueCollection GetNames()
		{
			return TranslationManager.GetNames(this);
		}

		public void LoadStrings()
		{
			TranslationManager.LoadStrings(this);
		}
	}

	// Třída reprezetující vazbu sloupce uživatelského importu k Property
	/// <summary>
	/// Class representing binding between imported column and property of a class.
	/// </summary>
	public class Binder
	{
		/// <summary>
		/// Column number.
		/// </summary>
		public int Column
		{
			get { return _column; }
			set { _column = value; }
		}

		/// <summary>
		/// Property representing the binding.
		/// </summary>
		public PropertyInfo Property
		{
			get { return _property; }
			set { _property = value; }
		}
		/// <summary>
		/// Property description.
		/// </summary>
		public string Description
		{
			// The first ImportableAttribute found wins. A binder without a property or attribute
			// shows "N/A".
			get
			{
				if (_property != null)
				{
					object[] atributes = _property.GetCustomAttributes(true);
					foreach (object a in atributes)
						if (a is ImportableAttribute)
							return (a as ImportableAttribute).Description;
				}

				return "N/A";
			}
		}

		/// <summary>
		/// Indicates if property is required to be set.
		/// </summary>
		public bool Required
		{
			get
			{
				if (_property != null)
				{
					object[] atributes = _property.GetCustomAttributes(true);
					foreach (object a in atributes)
						if (a is ImportableAttribute)
							return (a as ImportableAttribute).Required;
				}

				return false;
			}
		}
		/// <summary>
		/// Indicates if it is allowed for the property to have empty value.
		/// </summary>
		public bool EmptyValueAllowed
		{
			get
			{
				if (_property != null)
				{
					object[] atributes = _property.GetCustomAttributes(true);
					foreach (object a in atributes)
						if (a is ImportableAttribute)
							return (a as ImportableAttribute).EmptyValueAllowed;
				}

				// Defaults to true, so a binder without an attribute never reports empty cells.
				return true;
			}
		}

		/// <summary>
		/// Returns Property's class name.
		/// </summary>
		/// <returns>Property's class name.</returns>
		public override string ToString()
		{
			// The "DeclaringType.Property" text is also the XML element name.
			// ImportManager.LoadFromXml matches binders by it.
			return string.Format((Property.DeclaringType.Name + "." + Property.Name), new object[0]);
		}

		/// <summary>
		/// Saves Binder to XML.
		/// </summary>
		/// <param name="doc">XmlDocument to store data - creates a proper XmlElement.</param>
		/// <returns>XmlElement representing the Binder.</returns>
		public XmlElement SaveToXml(XmlDocument doc)
		{
			XmlElement e = doc.CreateElement(ToString());
			e.SetAttribute("Column", _column.ToString());
			return e;
		}
		/// <summary>
		/// Loads Binder from XML.
		/// </summary>
		/// <param name="node">XML Node to load the data from.</param>
		public void LoadFromXml(XmlNode node)
		{
			int col = 0;
			// The Column attribute must be present. A non-numeric value leaves the current column
			// unchanged.
			if (int.TryParse(node.Attributes["Column"].Value, out col))
				_column = col;
		}

		/// <summary>
		/// -1 means the property is not bound to any column.
		/// </summary>
		private int _column = -1;
		private PropertyInfo _property = null;
	}

	/// <summary>
	/// Class that reads data from user file and import them to RALLARIO objects.
	/// </summary>
	public class ImportManager
	{
		/// <summary>
		/// Data rows only, without the header row. Rows may differ in length.
		/// </summary>
		private List<List<string>> _data = new List<List<string>>();
		private List<string> _columnHeaders = new List<string>();
		private int _maxCols = 0;
		private string _path = string.Empty;
		/// <summary>
		/// Each character is a separate delimiter: semicolon, comma and tab by default.
		/// </summary>
		private string _splitChars = ";,\t";
		private bool _header = false;
		private Encoding _encoding = Encoding.Unicode;
		private bool _fieldsEnclosedInQuotes = false;

		/// <summary>
		/// Fill this before Properties is first read. The binder list is cached, so types added
		/// later are ignored.
		/// </summary>
		private List<Type> _types = new List<Type>();
		/// <summary>
		/// Stays null until Properties is read. BoundTypes, export and SaveToXml use this field
		/// directly, so Properties must be read first.
		/// </summary>
		private List<Binder> _properties = null;

		/// <summary>
		/// Lines of data.
		/// </summary>
		public List<List<string>> Lines
		{
			get { return _data; }
		}

		/// <summary>
		/// Headers of columns.
		/// </summary>
		public List<string> ColumnHeaders
		{
			get { return _columnHeaders; }
		}

		/// <summary>
		/// Maximum column count (size of Lines[rows])
		/// </summary>
		public int MaxCols
		{
			get { return _maxCols; }
		}

		/// <summary>
		/// Path to data that was opened.
		/// </summary>
		public String Path
		{
			get { return _path; }
		}

		/// <summary>
		/// Columns delimiters.
		/// </summary>
		public string SplitChars
		{
			get { return _splitChars; }
			set { _splitChars = value; }
		}

		/// <summary>
		/// Assumes if the data has header.
		/// </summary>
		public bool Header
		{
			get { return _header; }
			set { _header = value; }
		}

		/// <summary>
		/// Encoding of the data file.
		/// </summary>
		public Encoding Encoding
		{
			get { return _encoding; }
			set { _encoding = value; }
		}

		/// <summary>
		/// Indicates, whether Fields are enclosed in quotes ex.: "Field1";"Field 2";"Field3"
		/// </summary>
		public bool FieldsEnclosedInQuotes
		{
			get { return _fieldsEnclosedInQuotes; }
			set { _fieldsEnclosedInQuotes = value; }
		}

		/// <summary>
		/// Returns list of types to be import into.
		/// </summary>
		public List<Type> Types
		{
			get { return _types; }
		}
		/// <summary>
		/// List of types that are actually bound.
		/// </summary>
		public List<Type> BoundTypes
		{
			get 
			{
				List<Type> types = new List<Type>();

				// Each declaring type appears once, in the order of its first bound property.
				foreach (Binder b in _properties)
				{
					if (b.Column > -1)
					{
						bool found = false;
						foreach (Type t in types)
							if (t == b.Property.DeclaringType)
							{
								found = true;
								break;
							}

						if (!found)
							types.Add(b.Property.DeclaringType);
					}
				}
				
				return types; 
			}
		}

		/// <summary>
		/// Creates export header, ie descriptions of bound columns.
		/// </summary>
		/// <returns>Description columns splitted by SplitChars</returns>
		public string CreateExportHeader()
		{
			string result = string.Empty;

			// Export uses only the first delimiter character, or ';' when SplitChars is empty.
			char splitChar = (SplitChars.Length > 0 ? SplitChars[0] : ';');

			foreach (Binder b in _properties)
				if (b.Column >= 0)
				{
					// Quoting happens only when the delimiter occurs after the first character and
					// FieldsEnclosedInQuotes is set. Inner quotes are doubled, so a"b;c becomes
					// "a""b;c".
					if (b.Description.IndexOf(splitChar) > 0)
					// need to place parameter into quotes
					{
						if (_fieldsEnclosedInQuotes)
							result += "\"" + b.Description.Replace("\"", "\"\"") + "\"" + splitChar.ToString();
						else
							result += b.Description + splitChar.ToString();
					}
					else
					{
						result += b.Description + splitChar.ToString();
					}
				}

			// Removes the trailing delimiter. It is always exactly one character.
			if (result.Length > 0)
				result = result.Substring(0, result.Length - 1);

			return result;
		}

		/// <summary>
		/// Creates export line.
		/// </summary>
		/// <param name="data">One object that's bound</param>
		/// <returns>Returns data list separated by SplitChars</returns>
		public string CreateExportLine(object[] data)
		{
			string result = string.Empty;

			char splitChar = (SplitChars.Length > 0 ? SplitChars[0] : ';');

			// Columns come out in binder order, not in order of Column numbers.
			foreach (Binder b in _properties)
				if (b.Column >= 0)
				{
					bool writepart = false;
					// Only objects whose exact runtime type is the declaring type match, not
					// derived types. A null bound property is written as an empty field.
					foreach (object itm in data)
					{
						if (b.Property.DeclaringType == itm.GetType())
						{
							
							string val = (b.Property.GetValue(itm, null) ?? string.Empty).ToString();

							if (val.IndexOf(splitChar) > 0 || val.IndexOf('"') >= 0 || val.IndexOf('\r') >= 0 || val.IndexOf('\n') >= 0)
							// need to place parameter into quotes
							{
								if (_fieldsEnclosedInQuotes)
									result += "\"" + val.Replace("\"", "\"\"") + "\"" + splitChar.ToString();
								else
									result += val.ToString() + splitChar.ToString();
							}
							else
							{
								result += val.ToString() + splitChar.ToString();
							}

							writepart = true;
						}
					}

					// An empty field keeps the columns aligned when no object of the declaring
					// type was passed.
					if (!writepart)
						result += splitChar.ToString();
				}

			if (result.Length > 0)
				result = result.Substring(0, result.Length - 1);

			return result;
		}

		/// <summary>
		/// Opens file for import and reads the data.
		/// </summary>
		/// <param name="path">Path to the file with data.</param>
		public void Open(string path)
		{
			_path = path;
			// All earlier results are cleared before parsing.
			_maxCols = 0;
			_columnHeaders.Clear();
			_data.Clear();
			int col = 0;
			string[] lineData;

			try
			{
				using (Microsoft.VisualBasic.FileIO.TextFieldParser parser = new Microsoft.VisualBasic.FileIO.TextFieldParser(_path, _encoding))
				{
					parser.HasFieldsEnclosedInQuotes = _fieldsEnclosedInQuotes;

					List<string> separators = new List<string>();
					foreach (char c in _splitChars)
						separators.Add(c.ToString());
					parser.SetDelimiters(separators.ToArray());

					int curLine = 0;

					while (!parser.EndOfData)
					{
						List<string> line = null;

						lineData = parser.ReadFields();
						// The header record also counts towards MaxCols.
						if (lineData.Length > _maxCols)
							_maxCols = lineData.Length;

						foreach (string s in lineData)
						{
							// With Header set, the first record becomes ColumnHeaders and is left
							// out of Lines.
							if (_header && (curLine == 0))
								_columnHeaders.Add(s);
							else
							{
								if (line == null)
									line = new List<string>();
								line.Add(s);
							}
						}
						if (line != null)
							_data.Add(line);

						curLine++;
					}

					// Headers are generated from the widest row, e.g. 3 columns give "Column 1" to
					// "Column 3". With Header set, ColumnHeaders can be shorter than MaxCols.
					if (!_header)
					// generate column header names, something like Column 1,...,Column n
					{
						for (int i = 0; i < _maxCols; i++)
							_columnHeaders.Add(string.Format("Column {0}", i + 1));
					}
				}
			}
			catch
			{
				// State was cleared at the start, so after a parse error Lines holds only the rows
				// read before it.
				throw;
			}
		}

		/// <summary>
		/// Returns one list per data row, with one instance per bound declaring type. Each instance
		/// is created on the first bound cell of that type and needs a parameterless constructor.
		/// </summary>
		public List<List<object>> GetData()
		{
			List<Binder> bs = Properties;

			List<List<object>> result = new List<List<object>>();

			int recordNum = 0;
			foreach (List<string> rec in _data)
			{
				List<object> o = new List<object>();

				foreach (Binder b in bs)
				{
					if (b.Column > -1)
					{
						// A column beyond a short row is skipped without raising an error, so the
						// property keeps its default.
						if (b.Column < rec.Count)
						{
							// create object of apropriate type
							Type t = b.Property.DeclaringType;
							object p = null;
							foreach (object obj in o)
								if (obj.GetType() == t)
								{
									p = obj;
									break;
								}
							
							if (p == null)
							{
								p = Activator.CreateInstance(t);
								o.Add(p);
							}

							try
							{
								// An empty cell leaves the property at its default value. It is
								// reported only when EmptyValueAllowed is false.
								if (rec[b.Column] != String.Empty)
								{
									// use the type's Parse method if the bound property type has one, otherwise enum parsing or plain string
									MethodInfo pars = b.Property.PropertyType.GetMethod("Parse", new Type[] { typeof(string) }, new ParameterModifier[] { new ParameterModifier(1) });
									if (pars != null)
									{
										// Parse(string) methods such as int.Parse use the current
										// culture, so numbers and dates in the file must match it.
										b.Property.SetValue(p, pars.Invoke(p, new object[] { rec[b.Column] }), null);
									}
									else
									if (b.Property.PropertyType.IsEnum)
									{
										// Enum.Parse is case-sensitive and accepts names or
										// numeric strings.
										object enumValue = Enum.Parse(b.Property.PropertyType, rec[b.Column]);
										b.Property.SetValue(p, enumValue, null);
									}
									else
									{
										// Any other property type must accept a string value.
										// Otherwise SetValue throws and the cell is reported as
										// failed.
										b.Property.SetValue(p, rec[b.Column], null);
									}
								}
								else
								{
									if (!b.EmptyValueAllowed)
									{
										if (CellImportError != null)
											CellImportError(this, new CellImportInfo(recordNum, b.Column, CellImportStatus.Failed));
									}
								}
							}
							catch (Exception e)
							{
								// A failure is reported per cell, and the import continues with
								// the next binding. recordNum counts data rows from 0, without the
								// header.
								if (CellImportError != null)
									CellImportError(this, new CellImportInfo(recordNum, b.Column, CellImportStatus.Failed, e));
							}
						}
					}
				}

				result.Add(o);
				recordNum++;
			}

			return result;
		}

		/// <summary>
		/// Returns list of descriptions of bound properties.
		/// </summary>
		public List<Binder> Properties
		{
			get
			{
				// Built once, following Types order and then GetProperties order. This order
				// decides the export column order and the XML element order.
				if (_properties == null)
				{
					_properties = new List<Binder>();

					foreach (Type t in _types)
					{
						PropertyInfo[] props = t.GetProperties();

						foreach (PropertyInfo p in props)
						{
							object[] atributes = p.GetCustomAttributes(true);
							foreach (object a in atributes)
							{
								if (a is ImportableAttribute)
								{
									// Nova bindovatelna vlastnost
									Binder b = new Binder();
									b.Property = p;
									_properties.Add(b);
								}
							}
						}
					}
				}

				return _properties;
			}
		}

		/// <summary>
		/// Saves ImportManager to XML.
		/// </summary>
		/// <param name="doc">XmlDocument to store data - creates a proper XmlElement.</param>
		/// <returns>XmlElement representing the ImportManager.</returns>
		public XmlElement SaveToXml(XmlDocument doc)
		{
			XmlElement e = doc.CreateElement(this.GetType().Name);

			foreach (Binder b in _properties)
				e.AppendChild( b.SaveToXml(doc) );

			e.SetAttribute("Header", _header.ToString());
			// Base64 over ASCII keeps a tab delimiter intact inside an attribute. Non-ASCII
			// delimiters become '?'.
			e.SetAttribute("SplitChars", Convert.ToBase64String(Encoding.ASCII.GetBytes(_splitChars)));
			// Stored as a code page number, e.g. 1200 for Encoding.Unicode.
			e.SetAttribute("Encoding", _encoding.CodePage.ToString());
			e.SetAttribute("FieldsEnclosedInQuotes", this._fieldsEnclosedInQuotes.ToString());
			return e;
		}
		/// <summary>
		/// Loads ImporManager from XML.
		/// </summary>
		/// <param name="node">XML Node to load the data from.</param>
		public void LoadFromXml(XmlNode node)
		{
			// Reading Properties builds the binders, so Types must be filled first. XML elements
			// without a matching binder are ignored.
			List<Binder> bs = this.Properties;

			foreach (XmlNode n in node.ChildNodes)
			{
				foreach (Binder b in bs)
				{
					if (b.ToString() == n.Name)
					{
						b.LoadFromXml(n);
						break;
					}
				}
			}

			bool loadBool = false;

			if (node.Attributes["Header"] != null)
			if (bool.TryParse(node.Attributes["Header"].Value, out loadBool))
				_header = loadBool;

			if (node.Attributes["SplitChars"] != null)
			{
				// Invalid Base64 throws FormatException here.
				byte[] splitCharsBytes = Convert.FromBase64String(node.Attributes["SplitChars"].Value);
				_splitChars = Encoding.ASCII.GetString(splitCharsBytes);
			}

			if (node.Attributes["Encoding"] != null)
			{
				try
				{
					int loadint = 0;
					if (int.TryParse(node.Attributes["Encoding"].Value, out loadint))
					{
						// An unknown code page throws. The exception is swallowed and the previous
						// encoding is kept.
						Encoding ex = Encoding.GetEncoding(loadint);
						_encoding = ex;
					}
				}
				catch { }
			}

			if (node.Attributes["FieldsEnclosedInQuotes"] != null)
				if (bool.TryParse(node.Attributes["FieldsEnclosedInQuotes"].Value, out loadBool))
					this._fieldsEnclosedInQuotes = loadBool;
		}

		#region CellImportInfo
		/// <summary>
		/// Status of cell import.
		/// </summary>
		public enum CellImportStatus
		{
			Unknown,
			OK,
			Failed
		}

		/// <summary>
		/// Class containing information about import of single cell.
		/// </summary>
		public class CellImportInfo
		{
			/// <summary>
			/// Actual status of import.
			/// </summary>
			public CellImportStatus Status
			{
				get { return _status; }
				set { _status = value; }
			}
			/// <summary>
			/// Row of data file.
			/// </summary>
			public int Row
			{
				get { return _row; }
				set { _row = value; }
			}
			/// <summary>
			/// Column of data file.
			/// </summary>
			public int Col
			{
				get { return _col; }
				set { _col = value; }
			}
			/// <summary>
			/// Exception class.
			/// </summary>
			public Exception ImportException
			{
				get { return _importException; }
				set { _importException = value; }
			}

			private CellImportStatus _status = CellImportStatus.Unknown;
			private int _row = -1;
			private int _col = -1;
			private Exception _importException = null;

			public CellImportInfo()
			{
			}
			/// <summary>
			/// row is the 0-based index into Lines, and col is the binder's column.
			/// </summary>
			public CellImportInfo(int row, int col, CellImportStatus status)
				: this()
			{
				_row = row;
				_col = col;
				_status = status;
			}
			public CellImportInfo(int row, int col, CellImportStatus status, Exception exception)
				: this(row, col, status)
			{
				_importException = exception;
			}
		}
		/// <summary>
		/// Delegate for cell import event.
		/// </summary>
		/// <param name="sender">ImportManager that sends this event.</param>
		/// <param name="e">Info about import status.</param>
		public delegate void CellImportInfoEventHandler(ImportManager sender, CellImportInfo e);
		/// <summary>
		/// This event is invoked after finishing import of each single cell.
		/// </summary>
		public event CellImportInfoEventHandler CellImportError;
		#endregion
	}
}

/*
 * Describes one filter over archived events, plus the columns offered for export.
 * EventsViewCondition keeps ids for user, card code, folder, system, module, event and reason
 * flag, where -1 or an empty string means no filter. GetWhereClause turns the active ids into an
 * and-joined, parameterized clause tagged include or exclude. Matching *String properties hold
 * display texts that only ToString reads, and the translated labels are reloaded when
 * TranslationManager reports a new language. ExportColumn carries a column's SQL name, join text
 * and display data, and sorts by group, list order and name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows.Forms;

using RALLARIO.XmlLoadSave;

using RALLARIO.Winform.Translations;

namespace VallaFen.Core
{
    /// <summary>
    /// Implements both IComparable and IComparer, so an instance can also be handed to a sort as
    /// the comparer; CompareTo just forwards to Compare.
    /// </summary>
    public class ExportColumn : System.IComparable, IComparer<ExportColumn>
	{
		private string _columnName = string.Empty;
		private string _joinClause = string.Empty;

		/// <summary>
		/// Bit 1 marks a public column and bit 2 an infrastructure column; the constructor sets or
		/// clears each bit from its bool arguments.
		/// </summary>
		private int _flags = 0;
		private int _listOrder = 0;
		private string _displayName = string.Empty;
		private bool _checked = false;

		public string ColumnName
		{	get {return _columnName;}
		}						

		public bool IsPublic
		{	get 
            {
                return ((_flags & 1) == 1);
            }
		}

		public bool IsInfrastructure
		{	get 
            {
                return ((_flags & 2) == 2);
            }
		}

		public string JoinClause
		{
			get {return _joinClause;}
		}

		public int ListOrder
		{
			get {return _listOrder;}
			set { _listOrder = value; }
		}

		public string DisplayName
		{
			get {return _displayName;}
		}

		public bool Checked
		{
			get {return _checked;}
			set { _checked = value; }
		}

		public ExportColumn(
			string columnName, 
			string displayName, 
			int listOrder,
			string joinClause, 
			bool isPublic,
			bool isInfrastructure,
			bool isChecked)
		{
			_columnName = columnName;
			_joinClause = joinClause;
            if (isPublic == true)
            {
                _flags = _flags | 1;
            }
            else
            {
                _flags = _flags & (~1);
            }

            if (isInfrastructure == true)
            {
                _flags = _flags | 2;
            }
            else
            {
                _flags = _flags & (~2);
            }

            _listOrder = listOrder;
			_displayName = displayName;
			_checked = isChecked;
		}

		#region IComparer Members

		public int Compare(ExportColumn x, ExportColumn y)
		{
			// Builds a weight for each column: ten per ListOrder step, plus 10000 if not public,
			// plus 100000 if infrastructure. The display-name comparison is then added, which
			// settles columns of equal weight. For example, public order 2 against non-public
			// order 1 gives 20 - 10010, so the public column sorts first while list orders stay
			// small.
			int xOrder = x.ListOrder * 10;
			int yOrder = y.ListOrder * 10;
			if (!x.IsPublic)
			{
				xOrder += 10000;
			}
			if (!y.IsPublic)
			{
				yOrder += 10000;
			}
			if (x.IsInfrastructure)
			{
				xOrder += 100000;
			}
			if (y.IsInfrastructure)
			{
				yOrder += 100000;
			}
			return xOrder - yOrder + string.Compare(x.DisplayName, y.DisplayName);
		}

		#endregion

		#region IComparable Members

		public int CompareTo(object obj)
		{
			// A non-ExportColumn argument fails the cast.
			return Compare(this, (ExportColumn)obj);
		}

		#endregion
	}


    public class EventsViewCondition : 
			XmlLoadSave
			, IChanged
			, ITranslatable
			, IComparable
	{	

		#region properties

        /// <summary>
        /// Static labels marked for translation; only ToString reads them, to build the readable
        /// description of the condition.
        /// </summary>
        [TranslatableAttribute]
        static string rsUser = "user:";
        [TranslatableAttribute]
        static string rsId = "id:";
        [TranslatableAttribute]
        static string rsFolder = "folder:";
        [TranslatableAttribute]
        static string rsSystem = "system:";
        [TranslatableAttribute]
        static string rsModule = "module:";
        [TranslatableAttribute]
        static string rsEvent = "event:";
        [TranslatableAttribute]
        static string rsFlag = "flag:";
        [TranslatableAttribute]
        static string rsType = "type:";
        [TranslatableAttribute]
        static string rsInclude = "include";
        [TranslatableAttribute]
        static string rsExclude = "exclude";
		[TranslatableAttribute]
		static string rsSystemControllers = "<system controllers>";
        [TranslatableAttribute]
        static string rsNetworkModules = "<network modules>";
        [TranslatableAttribute]
        static string rsPowerSuppliers = "<power suppliers>";

        /// <summary>
        /// Include by default; GetWhereClause copies the type onto the returned WhereClause.
        /// </summary>
        private EventsViewCondition.ConditionTypes _conditionType = EventsViewCondition.ConditionTypes.Include;

        private bool _changed = true;

		public bool Changed
		{	get {return _changed;}
			set
			{	if (value == true)
				{
					_changed = true;
					if (OnChanged != null)
					{
						OnChanged(this, new EventArgs());
					}
				}
				else
				{	_changed = value; 
				}
				Debug.WriteLine(string.Format("{0} - Changed = {1}", this.Name, Changed.ToString()));
			}
		}

        private bool _enabled = true;
        /// <summary>
        /// Enabled is serialized, but it does not set Changed and is not read by Empty,
        /// GetWhereClause or CompareTo.
        /// </summary>
        [XmlSerializable]
        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        private int _idUser = -1;

		[XmlSerializable]
		public int IdUser
		{
			get {return _idUser;}
			set 
			{
                if (_idUser != value)
				{
                    _idUser = value;
                    Changed = true;
                    Debug.WriteLine(string.Format("{0} - {1}", this.Name, "IdUser"));
				}
			}
		}

        /// <summary>
        /// UserString and the other *String properties hold display texts that are not serialized.
        /// ToString prints each one next to its label when the matching id filter is active. Of
        /// these, only FolderString sets Changed.
        /// </summary>
        private string _userString = string.Empty;
        public string UserString
        {
            get { return _userString; }
            set { _userString = value; }
        }
        
        /// <summary>
        /// Card-code filter: an empty string means no filter, and any other text is matched for
        /// equality against A.[KodKarty].
        /// </summary>
        private string  _id = string.Empty;
		[XmlSerializable]
		public string Id
		{
			get {return _id;}
			set 
			{
                if (_id != value)
				{
                    _id = value;
                    Changed = true;
                    Debug.WriteLine(string.Format("{0} - {1} = {2}", this.Name, "Id", value));
				}
			}
		}

        private string _idString = string.Empty;
        public string IdString
        {
            get { return _idString; }
            set { _idString = value; }
        }
        
        private int    _idFolder = -1;
		[XmlSerializable]
		public int IdFolder
		{
			get {return _idFolder;}
			set
			{
				if (_idFolder != value)
				{
					_idFolder = value;
                    Changed = true;
                    Debug.WriteLine(string.Format("{0} - {1}", this.Name, "IdFolder"));
                }
			}
		}

        private string _folderString = string.Empty;
        public string FolderString
        {
            get { return _folderString; }
            set
            {
                if (_folderString != value)
                {
                    _folderString = value;
                    Changed = true;
                }
            }
        }
        
		private int    _idSystem = -1;
		[XmlSerializable]
		public int IdSystem
		{	get {return _idSystem;}
			set
			{
				if (_idSystem != value)
				{
					_idSystem = value;
                    Changed = true;
                    Debug.WriteLine(string.Format("{0} - {1}", this.Name, "IdSystem"));
                }
			}
		}

        private string _systemString = string.Empty;
        public string SystemString
        {
            get { return _systemString; }
            set { _systemString = value; }
        }
        
		private int    _idModule = -1;
		[XmlSerializable]
		public int IdModule
		{	get {return _idModule;}
			set
			{
				if (_idModule != value)
				{
					_idModule = value;
                    Changed = true;
                    Debug.WriteLine(string.Format("{0} - {1}", this.Name, "IdModule"));
                }
			}
		}

        private string _moduleString = string.Empty;
        public string ModuleString
        {
            get { return _moduleString; }
            set { _moduleString = value; }
        }
        
		private int    _idEvent = -1;
		[XmlSerializable]
		public int IdEvent
		{	get {return _idEvent;}
			set
			{
				if (_idEvent != value)
				{
					_idEvent = value;
                    Changed = true;
                    Debug.WriteLine(string.Format("{0} - {1}", this.Name, "IdEvent"));
                }
			}
		}

        private string _eventString = string.Empty;
        public string EventString
        {
            get { return _eventString; }
            set { _eventString = value; }
        }
        
		/// <summary>
		/// Reason-flag filter: -1 means none, and zero or more is matched against A.[Duvod].
		/// </summary>
		private int    _flag = -1;
		[XmlSerializable]
		public int Flag
		{	get {return _flag;}
			set
			{
				if (_flag != value)
				{
					_flag = value;
                    Changed = true;
                    Debug.WriteLine(string.Format("{0} - {1}", this.Name, "Flag"));
                }
			}
		}
        
        private string _flagString = string.Empty;
        public string FlagString
        {
            get { return _flagString; }
            set { _flagString= value; }
        }

        [XmlSerializable]
        public EventsViewCondition.ConditionTypes ConditionType
        {
            get { return _conditionType; }
            set
            {
                if (_conditionType != value)
                {
                    _conditionType = value;
                    Changed = true;
                    Debug.WriteLine(string.Format("{0} - {1}", this.Name, "ConditionType"));
                }
            }
        }

        public enum ConditionTypes
        {
            Include = 0,
            Exclude = 1
        }

		/// <summary>
		/// Name does not set Changed and is ignored by Empty and CompareTo.
		/// </summary>
		private string  _name = string.Empty;

		[XmlSerializable]
		public string Name
		{	get {return _name;}
			set
			{	_name = value;
			}			
		}
		#endregion


		//=======================================================
		/// <summary>
		/// Contructor
		/// </summary>
		public EventsViewCondition()
			: base()
		{
            // The subscription is on the shared TranslationManager.Manager, so every condition
            // reloads its labels on each language change for as long as that event holds the
            // handler.
            TranslationManager.Manager.ActiveLanguageChanged += new EventHandler(Manager_ActiveLanguageChanged);
		}

        private void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            LoadStrings();
        }


		public EventsViewCondition(string name)
			: this()
		{
			_name = name;
		}


		#region TranslationManager support


		public NameValueCollection GetNames()
		{
			NameValueCollection names;
	
			//Read Names
			names = TranslationManager.GetNames(this);			
			return names;		
		}


		public void LoadStrings()
		{

			TranslationManager.LoadStrings(this);
		}

		#endregion

        public event EventHandler OnChanged;

		public bool Empty
		{
			get
			{
				// True when no filter is active. Module has its own test: -1 means all modules,
				// while -2, -3 and -4 select module groups and so count as a filter. ConditionType
				// and Enabled are not considered.
				return _idUser < 0
				&& _id == string.Empty
				&& _idFolder < 0
				&& _idSystem < 0
				&& _idModule == -1
				&& _idEvent < 0
				&& _flag < 0;
			}
		}

		public override string ToString()
		{
			// Starts with the include or exclude label, then adds one line per active filter, each
			// a translated label followed by the stored display text. Module codes -2, -3 and -4
			// print group labels instead of ModuleString.
			string s = string.Empty;

            if (_conditionType == ConditionTypes.Include)
            {
                s = rsType + " " + rsInclude;
            }
            else
            {
                s = rsType + " " + rsExclude;
            }

            if (_idSystem >= 0)
            {
                s += "\r\n" + rsSystem + " " + _systemString;
            }
            if (_idModule >= 0)
            {
                s += "\r\n" + rsModule + " " + _moduleString;
            }
            else if (_idModule == -2)
            {
                s += "\r\n" + rsModule + " " + rsSystemControllers;
            }
            else if (_idModule == -3)
            {
                s += "\r\n" + rsModule + " " + rsNetworkModules;
            }
            else if (_idModule == -4)
            {
                s += "\r\n" + rsModule + " " + rsPowerSuppliers;
            }
            if (_idEvent >= 0)
            {
                s += "\r\n" + rsEvent + " " + _eventString;
            }
            if (_flag >= 0)
            {
                s += "\r\n" + rsFlag + " " + _flagString;
            }
            if (_idUser >= 0)
            {
                s += "\r\n" + rsUser + " " + _userString;
            }
            if (_id != string.Empty)
            {
                s += "\r\n" + rsId + " " + _idString;
            }
            if (_idFolder >= 0)
            {
                s += "\r\n" + rsFolder + " " + _folderString;
            }

			return s;
		}


		//=========================================================
		/// <summary>
		/// Return where clause and all sql parameters for query.
		/// </summary>
		/// <param name="loggedInUser"></param>
		/// <param name="index"></param>
		/// <returns>Clause does not start with "WHERE".</returns>
		public WhereClause GetWhereClause( IDPerson loggedInUser, int index)
		{
			// Filters are appended in a fixed order: user, card code, folder, system, module,
			// event, flag. Each active filter adds its test, joined with " and " once the clause
			// has text, and registers its value under a parameter name ending in index, so clauses
			// built with different indexes do not clash on parameter names.
			WhereClause whereClause = new WhereClause();

            whereClause.ConditionType = this.ConditionType;

			//Filters
			if (_idUser >= 0)
			{
				whereClause.Clause = string.Format("A.[ID_Osoba] = @IDOsoba{0}", index);
				whereClause.Parameters.Add(new KeyValuePair<string, object>(string.Format("@IDOsoba{0}", index), _idUser));
			}
			if (_id != string.Empty)
			{
                if (whereClause.Clause == string.Empty)
                    whereClause.Clause = string.Format("A.[KodKarty] = @KodKarty{0}", index);
                else
				    whereClause.Clause = string.Format("{1} and A.[KodKarty] = @KodKarty{0}", index, whereClause.Clause);
				whereClause.Parameters.Add(new KeyValuePair<string, object>(string.Format("@KodKarty{0}", index), _id));
			}
			if (_idFolder >= 0)
			{
                if (whereClause.Clause == string.Empty)
                    whereClause.Clause = string.Format("O.[ID_Uzel] = @IDUzel{0}", index);
                else
    				whereClause.Clause = string.Format("{1} and O.[ID_Uzel] = @IDUzel{0}", index, whereClause.Clause);
				whereClause.Parameters.Add(new KeyValuePair<string, object>(string.Format("@IDUzel{0}", index), _idFolder));
			}
			if (_idSystem >= 0)
			{
                if (whereClause.Clause == string.Empty)
                    whereClause.Clause = string.Format("A.[HWRidiciModul] = @HWRidiciModul{0}", index);
                else
				    whereClause.Clause = string.Format("{1} and A.[HWRidiciModul] = @HWRidiciModul{0}", index, whereClause.Clause);
				whereClause.Parameters.Add(new KeyValuePair<string, object>(string.Format("@HWRidiciModul{0}", index), _idSystem));
			}

			// Module codes: -4 covers addresses 71 through 78, -3 covers 1 through 64, -2 is
			// address 0, and -1 adds nothing. Any other value, including other negatives, is
			// matched exactly. Only that default branch adds a parameter; the range cases are
			// literal text.
			switch (_idModule)
			{			
				case -4: // napajeci jednotky
                    if (whereClause.Clause == string.Empty)
                        whereClause.Clause = "A.[HWSitovyModul] >= 71 and A.[HWSitovyModul] <= 78";
                    else
				   	    whereClause.Clause = string.Format("{0} and A.[HWSitovyModul] >= 71 and A.[HWSitovyModul] <= 78", whereClause.Clause);
				break;
				case -3: // alle moduly
                    if (whereClause.Clause == string.Empty)
                        whereClause.Clause = "A.[HWSitovyModul] > 0 and A.[HWSitovyModul] <= 64";
                    else
					    whereClause.Clause = string.Format("{0} and A.[HWSitovyModul] > 0 and A.[HWSitovyModul] <= 64", whereClause.Clause);
				break;
				case -2: // = 0, Ridici modul
                    if (whereClause.Clause == string.Empty)
                        whereClause.Clause = "A.[HWSitovyModul] = 0";
                    else
					    whereClause.Clause = string.Format("{0} and A.[HWSitovyModul] = 0", whereClause.Clause);
				break;
				case -1: // vsechny jednotky // nic nefiltruje
					break;
				default:
                    if (whereClause.Clause == string.Empty)
                        whereClause.Clause = string.Format("A.[HWSitovyModul] = @HWSitovyModul{0}", index);
                    else
				        whereClause.Clause = string.Format("{1} and A.[HWSitovyModul] = @HWSitovyModul{0}", index, whereClause.Clause);
					whereClause.Parameters.Add(new KeyValuePair<string, object>(string.Format("@HWSitovyModul{0}", index), _idModule));
				break; 
			}


			if (_idEvent >= 0)
			{
                if (whereClause.Clause == string.Empty)
                    whereClause.Clause = string.Format("A.[KodUdalosti] = @KodUdalosti{0}", index);
                else
				    whereClause.Clause = string.Format("{1} and A.[KodUdalosti] = @KodUdalosti{0}", index, whereClause.Clause);
				whereClause.Parameters.Add(new KeyValuePair<string, object>(string.Format("@KodUdalosti{0}", index), _idEvent));
			}
			if (_flag >= 0)
			{
                if (whereClause.Clause == string.Empty)
                    whereClause.Clause = string.Format("A.[Duvod] = @Duvod{0}", index);
                else
				    whereClause.Clause = string.Format("{1} and A.[Duvod] = @Duvod{0}", index, whereClause.Clause);
				whereClause.Parameters.Add(new KeyValuePair<string, object>(string.Format("@Duvod{0}", index), _flag));
			}

            // With index 2, user 5 and module -2, the clause is "A.[ID_Osoba] = @IDOsoba2 and
            // A.[HWSitovyModul] = 0", with one parameter, @IDOsoba2 = 5.
            return whereClause;
        }


        #region IComparable Members

        public int CompareTo(object obj)
		{
			// Serves only as an equality test: it returns 0 when all filter ids and the condition
			// type match, and 1 otherwise, so it gives no ordering. Name, Enabled and the display
			// strings are not compared, and a non-EventsViewCondition argument throws
			// ArgumentException.
			if (obj is EventsViewCondition)
			{
				EventsViewCondition ec = (EventsViewCondition)obj;
				if (_idUser == ec.IdUser
					&& _id == ec.Id
					&& _idFolder == ec.IdFolder
					&& _idSystem == ec.IdSystem
					&& _idModule == ec.IdModule
					&& _idEvent == ec.IdEvent
					&& _flag == ec.Flag
					&& _conditionType == ec._conditionType
					)
					return 0;
				else
					return 1;
			}
			else
			{
				throw new ArgumentException();
			}
		}

		#endregion
	}
}

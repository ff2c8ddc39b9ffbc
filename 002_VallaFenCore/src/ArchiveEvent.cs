/*
 * Holds one archived access event: database ids and addresses, display texts for person, card,
 * controller, module and event, and counts of attached images and confirmations. The name-like
 * getters fall back to the numeric address or id in parentheses when no text was set, and they set
 * the matching Found flag when a text is present. Export methods render the event as a CSV line or
 * an HTML table row. They use either a fixed field order or the visible DataGridView columns
 * sorted by DisplayIndex, and the static header methods build the matching header line from the
 * same columns. Dates and times in exports use static translatable format strings shared by all
 * instances.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;

using RALLARIO.Winform.Translations;
using System.Collections.Specialized;

using RALLARIO.Winform.Utils;


namespace VallaFen.Core
{
  public class ArchiveEvent : ITranslatable
  {
    #region Properties
    long _id = 0;

    public long Id
    {
      get { return _id; }
      set { _id = value; }
    }

    private string _personText = "";
    private string _cardText = "";
    /// <summary>
    /// CardStr tests IsNull on this value to decide whether any card text appears; the database
    /// constructors replace this default.
    /// </summary>
    private IDCardCode _cardCode = new IDCardCode();
    private string _controllerName = "";
    private string _moduleText = "";
    private string _eventText = "";

    int _id_Person = 0;

    public int Id_Person
    {
      get { return _id_Person; }
      set { _id_Person = value; }
    }
    int _id_Card = 0;

    public int Id_Card
    {
      get { return _id_Card; }
      set { _id_Card = value; }
    }
    public IDCardCode CardCode
    {
      get { return _cardCode; }
      set { _cardCode = value; }
    }

    int _controllerAddress = 0;

    public int ControllerAddress
    {
      get { return _controllerAddress; }
      set { _controllerAddress = value; }
    }
    int _moduleAddress = 0;

    public int ModuleAddress
    {
      get { return _moduleAddress; }
      set { _moduleAddress = value; }
    }
    int _eventID = 0;

    public int EventID
    {
      get { return _eventID; }
      set { _eventID = value; }
    }
    /// <summary>
    /// KeyCode reads and writes this field, which the constructors fill from their cause argument.
    /// CauseString is separate text and is not derived from it.
    /// </summary>
    int _cause = 0;
    public int KeyCode
    {
      get { return _cause; }
      set { _cause = value; }
    }

    public Bitmap ImagesPicture
    {
      get
      {
        // The film icon shows when the loaded image id list has entries or ImagesCount is
        // positive; the blank icon appears only when both are empty or zero. For example,
        // ImagesCount 3 with an empty list still gives the film icon.
        if (_imagesId.Count <= 0 && this.ImagesCount <= 0)
        {
          return Properties.Resources.Blank_16;
        }
        else
        {
          return Properties.Resources.Film_16;
        }
      }
    }

    public Bitmap ConfirmationsPicture
    {
      get
      {
        // Only a positive confirmation count gives the bell icon; zero or a negative count gives
        // the blank one.
        if (_confirmationsCount <= 0)
        {
          return Properties.Resources.Blank_16;
        }
        else
        {
          return Properties.Resources.bell_16;
        }
      }
    }

    private string _causeString = String.Empty;

    public string CauseString
    {
      get { return _causeString; }
      set { _causeString = value; }
    }

    DateTime _eventDateTime = DateTime.MinValue;

    public DateTime EventDateTime
    {
      get { return _eventDateTime; }
      set { _eventDateTime = value; }
    }
    public string DateStr
    {
      // DateStr and TimeStr use the current culture's long patterns, while DateText, TimeText and
      // the exports use the translatable format strings.
      get { return _eventDateTime.ToLongDateString(); }
    }

    public string TimeStr
    {
      get { return _eventDateTime.ToLongTimeString(); }
    }

    public string CardStr
    {
      get
      {
        // There are four outcomes. A null card code gives an empty string, and no card text gives
        // the code alone. The text "-" is returned without the code, and any other text gives
        // "text (code)": CardText "Visitor" with code text 1234 gives "Visitor (1234)".
        if (!this.CardCode.IsNull())
        {
          if (this.CardText == String.Empty)
          {
            return this.CardCode.ToString();
          }
          else
          {
            if (this.CardText == "-")
            {
              return this.CardText;
            }
            else
            {
              return this.CardText + " (" + this.CardCode.ToString() + ")";
            }
          }
        }
        else
        {
          return String.Empty;
        }
      }
    }
    string _note = "";
    public string Note
    {
      get { return _note; }
      set { _note = value; }
    }

    int _alertLevel = 0;
    public int AlertLevel
    {
      get { return _alertLevel; }
      set { _alertLevel = value; }
    }
    public Int32 IdTaStatus { get; set; } = -1;

    public string PersonText
    {
      get { return _personText; }
      set { _personText = value; }
    }

    public string CardText
    {
      get { return _cardText; }
      set { _cardText = value; }
    }
    /// <summary>
    /// Only the ControllerName getter sets this to true, when a name is present. The getter never
    /// sets it back to false, so it stays true after the name is cleared until the property setter
    /// is called.
    /// </summary>
    bool _controllerFound = false;

    /// <summary>
    /// True if an text has been found for the controller name
    /// </summary>
    public bool ControllerFound
    {
      get { return _controllerFound; }
      set { _controllerFound = value; }
    }
    public string ControllerName
    {
      get
      {
        // With an empty name and controller address 7, the getter returns "(7)" and leaves
        // ControllerFound as it was.
        if (_controllerName != String.Empty)
        {
          _controllerFound = true;
          return _controllerName;
        }
        else
        {
          return String.Format("({0})", _controllerAddress.ToString());
        }
      }
      set
      {
        _controllerName = value;
      }
    }

    /// <summary>
    /// Returns the raw name, possibly empty, with no address fallback and no flag change. The
    /// export methods use this form, so an unnamed controller exports as an empty field.
    /// </summary>
    public string ControllerString
    {
      get
      {
        return _controllerName;
      }
    }

    bool _moduleFound = false;
    public bool ModuleFound
    {
      get { return _moduleFound; }
      set { _moduleFound = value; }
    }
    public string ModuleText
    {
      get
      {
        // Same rule as ControllerName: module address 3 with no text reads as "(3)", and a
        // non-empty text sets ModuleFound.
        if (_moduleText != String.Empty)
        {
          _moduleFound = true;
          return _moduleText;
        }
        else
        {
          return String.Format("({0})", _moduleAddress.ToString());
        }
      }
      set
      {
        _moduleText = value;
      }
    }

    public string ModuleString
    {
      get
      {
        return _moduleText;
      }
    }

    bool _eventFound = false;
    public bool EventFound
    {
      get { return _eventFound; }
      set { _eventFound = value; }
    }
    public string EventText
    {
      get
      {
        // Same rule again: event id 12 with no text reads as "(12)", and a non-empty text sets
        // EventFound.
        if (_eventText != String.Empty)
        {
          _eventFound = true;
          return _eventText;
        }
        else
        {
          return String.Format("({0})", _eventID.ToString());
        }
      }
      set
      {
        _eventText = value;
      }
    }

    public string EventString
    {
      get
      {
        return _eventText;
      }
    }


    /// <summary>
    /// The property exposes this list itself and has no setter, so callers fill or clear it in
    /// place; ImagesPicture checks its entry count.
    /// </summary>
    List<Int64> _imagesId = new List<long>();

    public List<Int64> ImagesId
    {
      get { return _imagesId; }
    }
    

    object _tag;

    public object Tag
    {
      get { return _tag; }
      set { _tag = value; }
    }

    #region ITranslatable Members

    /// <summary>
    /// Provides the translatable names
    /// </summary>
    
    public NameValueCollection GetNames()
    {
      NameValueCollection codes = TranslationManager.GetNames(this);
      
      return codes;
      
    }

    /// <summary>
    /// Loads the translations
    /// </summary>
    public void LoadStrings()
    {
      TranslationManager.LoadStrings(this);
    }

    #endregion

    
    #region Userfriendly properties

    /// <summary>
    /// Date for display in the status line
    /// </summary>
    public string DateText
    {
      get
      {
        // With the default "dd.MM.yyyy" pattern, day and month are zero-padded to two digits and
        // the year to four.
        return _eventDateTime.ToString(rsDateFormatString);
      }
    }

    /// <summary>
    /// Public, static and not readonly: one value serves every instance, and DateText, TimeText and
    /// all exports read it at call time.
    /// </summary>
    [Translatable]
    public static string rsDateFormatString = "dd.MM.yyyy";

    /// <summary>
    /// Time for display in the status line
    /// </summary>
    public string TimeText
    {
      get
      {
        // With the default "HH:mm:ss" pattern, a time of 9:05:07 in the morning gives "09:05:07";
        // hours run from 00 to 23.
        return _eventDateTime.ToString(rsTimeFormatString);
      }
    }
    [Translatable]
    public static string rsTimeFormatString = "HH:mm:ss";


    /// <summary>
    /// Alert text for display in the status line
    /// </summary>
    string _alertText = string.Empty;
    public string AlertText
    {
      get { return _alertText; }
      set { _alertText = value; }
    }

    #endregion

    #endregion

    #region methods
    #region Construction
    /// <summary>
    /// Initializes an empty new instance of a ArchiveEvent
    /// </summary>
    public ArchiveEvent()
    {
    }

    /// <summary>
    /// Only the exception is stored. Every other field keeps its default, so the event date is
    /// DateTime.MinValue and all texts are empty.
    /// </summary>
    public ArchiveEvent(Exception exception)
    {
      _exception = exception;
    }

    /// <summary>
    /// Initializes a new instance of a ArchiveEvent initialized with values from found in the database
    /// </summary>
    /// <param name="id"></param>
    /// <param name="id_Person"></param>
    /// <param name="id_Card"></param>
    /// <param name="moduleAddress"></param>
    /// <param name="controllerAddress"></param>
    /// <param name="eventID"></param>
    /// <param name="cause"></param>
    /// <param name="eventDateTime"></param>
    /// <param name="note"></param>
    /// <param name="cardCode"></param>
    /// <param name="imagesCount"></param>
    /// <param name="confirmationsCount"></param>
    public ArchiveEvent(Int64 id, Int32 id_Person, Int32 id_Card, Int32 moduleAddress, Int32 controllerAddress, Int32 eventID, Int32 cause, DateTime eventDateTime, string note, string cardCode,
      int imagesCount, int confirmationsCount)
    {
      _id = id;
      _id_Person = id_Person;
      _id_Card = id_Card;
      _moduleAddress = moduleAddress;
      _controllerAddress = controllerAddress;
      _eventID = eventID;
      _cause = cause;
      _eventDateTime = eventDateTime;
      _note = note;
      // The card code is built here from its string form; the longer constructor then replaces it
      // with the object it was given.
      _cardCode = new IDCardCode(cardCode);
      _imagesCount = imagesCount;
      _confirmationsCount = confirmationsCount;
    }

    /// <summary>
    /// Chains to the shorter constructor and calls ToString on cardCode first, so cardCode must not
    /// be null. The text fields and alert level are then set on top of those values.
    /// </summary>
    public ArchiveEvent(Int64 id, Int32 id_Person, string personText, Int32 id_Card, IDCardCode cardCode, string cardText, Int32 moduleAddress, string moduleText,
      Int32 controllerAddress, string controllerName, Int32 eventID, string eventText,
      Int32 cause, DateTime eventDateTime, string note, Int32 alertLevel, int imagesCount, int confirmationsCount)
      : this(id, id_Person, id_Card, moduleAddress, controllerAddress, eventID, cause, eventDateTime, note, cardCode.ToString(),
        imagesCount, confirmationsCount)
    {
      _personText = personText;
      // Replaces the IDCardCode rebuilt from the string in the chained constructor, so CardCode
      // holds the caller's own instance.
      _cardCode = cardCode;
      _cardText = cardText;
      _controllerName = controllerName;
      _moduleText = moduleText;
      _eventText = eventText;
      _alertLevel = alertLevel;
    }


    int _imagesCount = 0;
    public int ImagesCount
    {
      get { return _imagesCount; }
      set { _imagesCount = value; }
    }

    int _confirmationsCount = 0;
    public int ConfirmationsCount
    {
      get { return _confirmationsCount; }
      set { _confirmationsCount = value; }
    }

    Exception _exception = null;
    /// <summary>
    /// Exception in case the event is pertaining to a database exception
    /// </summary>
    public Exception Exception
    {
      get { return _exception; }
      set { _exception = value; }
    }
   

    public bool IsTaApbEvent { get; set; }
    #endregion

    #endregion

    #region Additional printing properties

    public string ToCSVString(char delimiter, bool quoteStrings)
    {
      // q is a double quote when quoting is on, and empty otherwise.
      string q = quoteStrings ? "\"" : String.Empty;
      // Emits thirteen fields in fixed order: date, time, controller, module, event, person, card,
      // cause, note, alert, function, workplace and folder. Controller, module and event use their
      // raw texts, with no address fallback. A text field is wrapped in quotes, with inner quotes
      // doubled, only when quoting is on and the field contains the delimiter. With ';', a note
      // a;b "x" becomes "a;b ""x""", while a field with quotes but no delimiter is written
      // unchanged.
      return String.Format("{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}{0}{8}{0}{9}{0}{10}{0}{11}{0}{12}{0}{13}{0}{14}",
        delimiter,
        q,
          EventDateTime.ToString(ArchiveEvent.rsDateFormatString),
          EventDateTime.ToString(ArchiveEvent.rsTimeFormatString),
          quoteStrings && ControllerString.IndexOf(delimiter) > -1 ? q + ControllerString.Replace(q, q + q) + q : ControllerString,
          quoteStrings && ModuleString.IndexOf(delimiter) > -1 ? q + ModuleString.Replace(q, q + q) + q : ModuleString,
          quoteStrings && EventString.IndexOf(delimiter) > -1 ? q + EventString.Replace(q, q + q) + q : EventString,
          quoteStrings && PersonText.IndexOf(delimiter) > -1 ? q + PersonText.Replace(q, q + q) + q : PersonText,
          quoteStrings && CardStr.IndexOf(delimiter) > -1 ? q + CardStr.Replace(q, q + q) + q : CardStr,
          quoteStrings && CauseString.IndexOf(delimiter) > -1 ? q + CauseString.Replace(q, q + q) + q : CauseString,
          quoteStrings && Note.IndexOf(delimiter) > -1 ? q + Note.Replace(q, q + q) + q : Note,
          quoteStrings && AlertText.IndexOf(delimiter) > -1 ? q + AlertText.Replace(q, q + q) + q : AlertText,
          quoteStrings && FunctionText.IndexOf(delimiter) > -1 ? q + FunctionText.Replace(q, q + q) + q : FunctionText,
          quoteStrings && WorkplaceText.IndexOf(delimiter) > -1 ? q + WorkplaceText.Replace(q, q + q) + q : WorkplaceText,
          quoteStrings && FolderText.IndexOf(delimiter) > -1 ? q + FolderText.Replace(q, q + q) + q : FolderText
          );

    }

    public string ToHtmlTableRow()
    {
      string classentry = string.Empty;
      // Alert levels 1, 2 and 3 select the CSS classes information, warning and alarm. Any other
      // level, including 0, gives a row without a class attribute.
      if (this.AlertLevel == 1)
      {
        classentry = " class = \"information\"";
      }
      else if (this.AlertLevel == 2)
      {
        classentry = " class = \"warning\"";
      }
      else if (this.AlertLevel == 3)
      {
        classentry = " class = \"alarm\"";
      }
      // The placeholders are not in argument order: {10} is the class attribute, and function,
      // workplace and folder follow the alert cell as {11} to {13}. Date and time go in without
      // entity encoding; every other cell passes through EncodeHTMLEntities.
      return String.Format("<tr{10}><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td><td>{8}</td><td>{9}</td><td>{11}</td><td>{12}</td><td>{13}</td></tr>\r\n",
          EventDateTime.ToString(ArchiveEvent.rsDateFormatString),
          EventDateTime.ToString(ArchiveEvent.rsTimeFormatString),
          ControllerString.EncodeHTMLEntities(),
          ModuleString.EncodeHTMLEntities(),
          EventString.EncodeHTMLEntities(),
          PersonText.EncodeHTMLEntities(),
          CardStr.EncodeHTMLEntities(),
          CauseString.EncodeHTMLEntities(),
          Note.EncodeHTMLEntities(),
          AlertText.EncodeHTMLEntities(),
          classentry,
            FunctionText.EncodeHTMLEntities(),
            WorkplaceText.EncodeHTMLEntities(),
            FolderText.EncodeHTMLEntities()
          );

    }
    /// <summary>
    /// FunctionText, WorkplaceText and FolderText start empty and are set only from outside this
    /// class. They feed the last three fields of every export.
    /// </summary>
    string _functionText = String.Empty;
    public string FunctionText
    {
      get { return _functionText; }
      set { _functionText = value; }
    }
    string _workplaceText = String.Empty;
    public string WorkplaceText
    {
      get { return _workplaceText; }
      set { _workplaceText = value; }
    }
    string _folderText = String.Empty;
    public string FolderText
    {
      get { return _folderText; }
      set { _folderText = value; }
    }
    int _folderId = 0;
    public int FolderId
    {
      get { return _folderId; }
      set { _folderId = value; }
    }
    int _personFlags = 0;
    public int PersonFlags
    {
      get { return _personFlags; }
      set { _personFlags = value; }
    }
    /// <summary>
    /// Builds a row whose cells follow the grid: only visible columns, ordered by DisplayIndex,
    /// with each known column name adding one encoded cell. Names not in the switch, such as
    /// ColumnImages or ColumnConfirmations, add nothing, which keeps the cells aligned with
    /// ToHtmlTableHeaderRow because that method skips those two columns.
    /// </summary>
    public string ToHtmlTableRow(System.Windows.Forms.DataGridViewColumnCollection columns)
    {

      string result = String.Empty;
      string classentry = String.Empty;
      if (this.AlertLevel == 1)
      {
        classentry = " class = \"information\"";
      }
      else if (this.AlertLevel == 2)
      {
        classentry = " class = \"warning\"";
      }
      else if (this.AlertLevel == 3)
      {
        classentry = " class = \"alarm\"";
      }
      result += string.Format("<tr{0}>", classentry);
      List<System.Windows.Forms.DataGridViewColumn> clv = new List<System.Windows.Forms.DataGridViewColumn>();
      foreach (System.Windows.Forms.DataGridViewColumn c in columns)
      {
        if (c.Visible)
        {
          clv.Add(c);
        }
      }
      // Sorting by DisplayIndex puts the cells in on-screen column order rather than in the order
      // of the column collection.
      clv = clv.OrderBy(c => c.DisplayIndex).ToList();

      foreach (System.Windows.Forms.DataGridViewColumn c in clv)
      {
        switch (c.Name)
        {
          case "ColumnEventDate":
            result += string.Format("<td>{0}</td>", EventDateTime.ToString(ArchiveEvent.rsDateFormatString));
            break;
          case "ColumnEventTime":
            result += string.Format("<td>{0}</td>", EventDateTime.ToString(ArchiveEvent.rsTimeFormatString));
            break;
          case "ColumnSystemName":
            result += string.Format("<td>{0}</td>", ControllerString.EncodeHTMLEntities());
            break;
          case "ColumnModuleName":
            result += string.Format("<td>{0}</td>", ModuleString.EncodeHTMLEntities());
            break;
          case "ColumnEventType":
            result += string.Format("<td>{0}</td>", EventString.EncodeHTMLEntities());
            break;
          case "ColumnPerson":
            result += string.Format("<td>{0}</td>", PersonText.EncodeHTMLEntities());
            break;
          case "ColumnCard":
            result += string.Format("<td>{0}</td>", CardStr.EncodeHTMLEntities());
            break;
          case "ColumnReason":
            result += string.Format("<td>{0}</td>", CauseString.EncodeHTMLEntities());
            break;
          case "ColumnNote":
            result += string.Format("<td>{0}</td>", Note.EncodeHTMLEntities());
            break;
          case "ColumnAlert":
            result += string.Format("<td>{0}</td>", AlertText.EncodeHTMLEntities());
            break;
          case "ColumnFunction":
            result += string.Format("<td>{0}</td>", FunctionText.EncodeHTMLEntities());
            break;
          case "ColumnWorkplace":
            result += string.Format("<td>{0}</td>", WorkplaceText.EncodeHTMLEntities());
            break;
          case "ColumnFolder":
            result += string.Format("<td>{0}</td>", FolderText.EncodeHTMLEntities());
            break;
        }
      }
      result += "</tr>";
      return result;
    }

    /// <summary>
    /// Uses the same column selection and order as the grid-based HTML row. Each matched column
    /// appends its value followed by the delimiter, and the last delimiter is cut off afterward.
    /// </summary>
    public string ToCSVString(char delimiter, bool quoteStrings, System.Windows.Forms.DataGridViewColumnCollection columns)
    {

      string result = String.Empty;
      String q = quoteStrings ? "\"" : String.Empty;

      List<System.Windows.Forms.DataGridViewColumn> clv = new List<System.Windows.Forms.DataGridViewColumn>();
      foreach (System.Windows.Forms.DataGridViewColumn c in columns)
      {
        if (c.Visible)
        {
          clv.Add(c);
        }
      }
      clv = clv.OrderBy(c => c.DisplayIndex).ToList();
      foreach (System.Windows.Forms.DataGridViewColumn c in clv)
      {
        switch (c.Name)
        {
          case "ColumnEventDate":
            // Date and time get the same conditional quoting as the text fields. This matters only
            // if the delimiter occurs in the formatted value, for example '.' as the delimiter
            // with the default date pattern.
            result += String.Format("{0}{1}",
                      quoteStrings && EventDateTime.ToString(ArchiveEvent.rsDateFormatString).IndexOf(delimiter) > -1
                        ? q + EventDateTime.ToString(ArchiveEvent.rsDateFormatString).Replace(q, q + q) + q
                        : EventDateTime.ToString(ArchiveEvent.rsDateFormatString),
                      delimiter);
            break;
          case "ColumnEventTime":
            result += String.Format("{0}{1}",
              quoteStrings && EventDateTime.ToString(ArchiveEvent.rsTimeFormatString).IndexOf(delimiter) > -1
                        ? q + EventDateTime.ToString(ArchiveEvent.rsTimeFormatString).Replace(q, q + q) + q
                        : EventDateTime.ToString(ArchiveEvent.rsTimeFormatString),
        delimiter);
            break;
          case "ColumnSystemName":
            result += String.Format("{0}{1}",
              quoteStrings && ControllerString.IndexOf(delimiter) > -1 ? q + ControllerString.Replace(q, q + q) + q : ControllerString,
              delimiter);
            break;
          case "ColumnModuleName":
            result += String.Format("{0}{1}",
              quoteStrings && ModuleString.IndexOf(delimiter) > -1 ? q + ModuleString.Replace(q, q + q) + q : ModuleString, delimiter);
            break;
          case "ColumnEventType":
            result += String.Format("{0}{1}",
              quoteStrings && EventString.IndexOf(delimiter) > -1 ? q + EventString.Replace(q, q + q) + q : EventString, delimiter);
            break;
          case "ColumnPerson":
            result += String.Format("{0}{1}",
              quoteStrings && PersonText.IndexOf(delimiter) > -1 ? q + PersonText.Replace(q, q + q) + q : PersonText, delimiter);
            break;
          case "ColumnCard":
            result += String.Format("{0}{1}", quoteStrings && CardStr.IndexOf(delimiter) > -1 ? q + CardStr.Replace(q, q + q) + q : CardStr,
              delimiter);
            break;
          case "ColumnReason":
            result += String.Format("{0}{1}",
              quoteStrings && CauseString.IndexOf(delimiter) > -1 ? q + CauseString.Replace(q, q + q) + q : CauseString, delimiter);
            break;
          case "ColumnNote":
            result += String.Format("{0}{1}", quoteStrings && Note.IndexOf(delimiter) > -1 ? q + Note.Replace(q, q + q) + q : Note, delimiter);
            break;
          case "ColumnAlert":
            result += String.Format("{0}{1}",
              quoteStrings && AlertText.IndexOf(delimiter) > -1 ? q + AlertText.Replace(q, q + q) + q : AlertText, delimiter);
            break;
          case "ColumnFunction":
            result += String.Format("{0}{1}", quoteStrings && FunctionText.IndexOf(delimiter) > -1 ? q + FunctionText.Replace(q, q + q) + q : FunctionText, delimiter);
            break;
          case "ColumnWorkplace":
            result += String.Format("{0}{1}", quoteStrings && WorkplaceText.IndexOf(delimiter) > -1 ? q + WorkplaceText.Replace(q, q + q) + q : WorkplaceText, delimiter);
            break;
          case "ColumnFolder":
            result += String.Format("{0}{1}", quoteStrings && FolderText.IndexOf(delimiter) > -1 ? q + FolderText.Replace(q, q + q) + q : FolderText, delimiter);
            break;
        }


      }
      // Removes one trailing delimiter: with ';' and visible date and time columns, "date;time;"
      // becomes "date;time". When no visible column matched, the result stays empty and nothing is
      // removed.
      if (string.Empty != result)
      {
        result = result.Remove(result.Length - 1);
      }
      return result;
    }
    /// <summary>
    /// Each header cell holds the column's HeaderText as given, and the row tag carries an empty
    /// class attribute.
    /// </summary>
    public static string ToHtmlTableHeaderRow(System.Windows.Forms.DataGridViewColumnCollection columns)
    {
      List<System.Windows.Forms.DataGridViewColumn> resultkata = columns.Cast<System.Windows.Forms.DataGridViewColumn>().ToList();
      // All columns are sorted first; hidden columns, ColumnImages and ColumnConfirmations are
      // filtered out inside the loop.
      resultkata = resultkata.OrderBy(c => c.DisplayIndex).ToList();
      string result = string.Empty;
      string tableHeaderRowcssClass = string.Empty;
      tableHeaderRowcssClass = " class = \"\"";
      result += string.Format("<tr{0}>", tableHeaderRowcssClass);

      foreach (System.Windows.Forms.DataGridViewColumn dgvc in resultkata)
      {
        if (dgvc.Visible)
        {
          if (dgvc.Name != "ColumnImages" && dgvc.Name != "ColumnConfirmations")
          {
            result += string.Format("<th>{0}</th>", dgvc.HeaderText);
          }
        }
      }
      result += "</tr>";
      return result;
    }

    

    /// <summary>
    /// Header line in display order, skipping hidden columns, ColumnImages and ColumnConfirmations,
    /// with the trailing delimiter removed. For example, headers Date and Time with ';' give "Date;Time".
    /// </summary>
    public static string HeaderToCSVString(char delimiter, bool quoteStrings, System.Windows.Forms.DataGridViewColumnCollection columns)
    {
      List<System.Windows.Forms.DataGridViewColumn> resultkata = columns.Cast<System.Windows.Forms.DataGridViewColumn>().ToList();
      resultkata = resultkata.OrderBy(c => c.DisplayIndex).ToList();

      string result = string.Empty;
      string q = quoteStrings ? "\"" : String.Empty;
      foreach (System.Windows.Forms.DataGridViewColumn dgvc in resultkata)
      {
        if (dgvc.Visible)
        {
          if (dgvc.Name != "ColumnImages" && dgvc.Name != "ColumnConfirmations")
          {
            result += string.Format("{0}{1}", dgvc.HeaderText, delimiter);
          }
        }
      }
      if (string.Empty != result)
      {
        result = result.Remove(result.Length - 1);
      }
      return result;
    }
    #endregion

  }
}

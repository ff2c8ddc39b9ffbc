/*
 * Hosts a card-template editor: a DesignerCanvas sits in the left panel of a split container, and
 * a PropertyGrid on the right shows the object selected on the canvas. Templates are opened from
 * and saved to the database through GTDatabase as UTF-8 XML bytes inside an IDFile, and can also
 * be imported from or exported to .ctxf files. Both routes pass through ReadXmlDocument and
 * WriteXmlDocument, which wrap the canvas XML in a CardDesigner root element. The _fileName field
 * and the Changed flag drive SetButtons, which enables the toolbar only while a template is open
 * and takes the canvas lock into account. The host must set Database, and ConnectionString for
 * data-bound items, before templates are loaded or saved.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Xml;
using System.Windows.Forms;
using System.Drawing.Printing;

using VallaFen.Core;
using VallaFen.Database;
using SelriVex.GT.Database;
using SelriVex.Dialogs;
using VallaFen.PDFHelp;

using RALLARIO.Winform.Translations;

using System.IO;
using System.Reflection;
using SelriVex.CardDesigner.Properties;

namespace SelriVex.CardDesigner
{
	/// <summary>
	/// GetNames and LoadStrings are the members that hand this control's strings to
	/// TranslationManager and read translated strings back from it.
	/// </summary>
	public class DesignerControl : System.Windows.Forms.UserControl, ITranslatable
	{
		private System.Windows.Forms.PropertyGrid propertyGrid;
		private System.Windows.Forms.SplitContainer splitContainer;
		private DesignerCanvas designerCanvas;

		/// <summary>
		/// Path used by SaveToFile. SaveToFileAs fills it, and each successful save empties it
		/// again, so every export shows the save dialog.
		/// </summary>
		private string _exportFileName = string.Empty;
		/// <summary>
		/// Set by copy and cut and never cleared here. It only controls whether the paste button
		/// can be enabled.
		/// </summary>
		private bool _objectInClipboard;
		private bool _changed;
		/// <summary>
		/// Lets the Panel1 paint handler run the 100% zoom exactly once, which centres the canvas
		/// after the first layout.
		/// </summary>
		private bool _firstPaint = true;
		/// <summary>
		/// Printer remembered between prints. An empty value means no printer has been chosen yet.
		/// </summary>
		private string _printerName = string.Empty;
		private string _connectionString = string.Empty;

		/// <summary>
		/// When false, the toolbar print button skips the dialog and prints to SelectedPrinterName.
		/// </summary>
		public bool ShowPrintDialog = true;
		public string SelectedPrinterName = string.Empty;



		/// <summary>
		/// Write-only. Used only for the data source built for data-bound items. ReadXmlDocument
		/// uses _database.ConnectionString instead.
		/// </summary>
		public string ConnectionString
		{
			set
			{
				_connectionString = value;
			}
		}

		/// <summary>
		/// Builds a GTDatabase from the same connection string and stores the guard of the
		/// logged-in user on it. The value and its LoggedInUser must be non-null, or this setter
		/// throws.
		/// </summary>
		public VallaFen.Database.IDDatabase Database
		{
			set
			{
				_database = value;
				_gtDatabase = new GTDatabase(_database.ConnectionString, null);
				var gt = _gtDatabase.GetGuard(_database.LoggedInUser.Id);
				_gtDatabase.loggedInGtGuard = gt;
			}
		}

		/// <summary>
		/// Designer constructor
		/// </summary>
		public DesignerControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Change strings
			LoadStrings();
			// _fileName is still empty here, so SetButtons disables the toolbar, canvas and grid
			// until a template is opened.
			SetButtons();
		}

		public void TranslateEnable()
		{
			// Hides the translate drop-down unless translation is enabled in the shared
			// TranslationManager.
			this.toolStripSplitButtonTranslate.Visible = TranslationManager.Manager.TranslationEnabled;
		}

		/// <summary>
		/// Handle designer changed event
		/// </summary>
		public event EventHandler FileChanged;

		/// <summary>
		/// Handle designer filename change event
		/// </summary>
		public event EventHandler FileNameChanged;

		/// <summary>
		/// Handle SQL server change
		/// </summary>
		public event EventHandler ChangeSQLServer;

		/// <summary>
		/// Handle translation
		/// </summary>
		public event EventHandler TranslateAttempt;

		/// <summary>
		/// Handle options start
		/// </summary>
		public event EventHandler OptionsOpened;

		/// <summary>
		/// Get designer's data source
		/// </summary>
		public CardDesignerDataSource DataSource
		{
			get
			{
				return designerCanvas.DataSource;
			}
		}

		#region Properties

		/// <summary>
		/// Empty means no template is open. SetButtons reads this field directly to pick the
		/// disabled or enabled layout.
		/// </summary>
		string _fileName = string.Empty;

		[System.ComponentModel.Category("Designer Events"), System.ComponentModel.Description("")]
		public string FileName
		{
			get
			{
				return _fileName;
			}
			// Each assignment raises FileNameChanged, even when the value does not change.
			private set
			{
				_fileName = value;
				FileNameChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		private IDDatabase _database;
		private GTDatabase _gtDatabase;
		private IDFile _file;
		/// <summary>
		/// The database record being edited. SaveToDB writes the serialised XML into its Data and
		/// saves it, so it must be non-null before saving.
		/// </summary>
		public IDFile File
		{
			get
			{
				return _file;
			}
			set
			{
				_file = value;
			}
		}
		#endregion

		#region Translation

		[Translatable]
		static string rsChangeSQL = "Do you want to change SQL connection? The program will be terminated.";

		[Translatable]
		static string rsUnsavedChanges = "The from contains unsaved changes. Do you want to save them?";

		[Translatable]
		static string rsSelectString = "SELECT Uzly.Nazev AS [Organizační složka], Karty.Cislo AS [Číslo karty], Fotky.Foto AS Fotografie, CONVERT(varchar, Osoby.Titul + ' ' + Osoby.Jmeno + ' ' + Osoby.Prijmeni) AS [Titul Jméno Příjmení], Osoby.Prijmeni AS Příjmení, Osoby.Jmeno AS Jméno, Osoby.Titul, Osoby.RodnePrijmeni AS [Rodné příjmení], Osoby.Pracoviste AS Pracoviště, Osoby.Funkce, Osoby.OsobniCislo AS [Osobní číslo], Osoby.Telefon, Osoby.Mobil, Osoby.EMail AS [E-Mail] FROM Karty LEFT OUTER JOIN Osoby ON Karty.ID_Osoba = Osoby.IDOsoba LEFT OUTER JOIN Fotky ON Osoby.ID_Fotka = Fotky.IDFotka LEFT OUTER JOIN Uzly ON Osoby.ID_Uzel = Uzly.IDUzel WHERE (Osoby.Priznaky & 0x01 = 0) AND (Karty.Priznaky & 0x01 = 0) AND (Karty.IDKarta = @IDKarta)";

		/// <summary>
		/// Looked up in the directory of the executing assembly before help is opened.
		/// </summary>
		[Translatable]
		static string rsHelpFileName = "m_garmenix_400_nadministrator_cz.pdf";

		/// <summary>
		/// Filter text made of pairs of description|pattern, as OpenFileDialog and SaveFileDialog
		/// expect.
		/// </summary>
		[Translatable]
		static string rsFileFilter = "Šablony pro potisk karet (*.ctxf)|*.ctxf";

		[Translatable]
		static string rsImportQuestion = "Importing a card template from a file will overwrite current card template data. Do you want to proceed?";

		/// <summary>
		/// Get translated names
		/// </summary>
		/// <returns></returns>
		public NameValueCollection GetNames()
		{
			// Starts from all translatable names of this control and removes the control itself
			// and the translate menu items, so these are not offered for translation.
			var nvc = TranslationManager.GetNames(this);
			nvc.Remove(this.Name);
			nvc.Remove(toolStripSplitButtonTranslate.Name);
			nvc.Remove(mainWindowToolStripMenuItem.Name);
			nvc.Remove(diaTextsToolStripMenuItem.Name);
			nvc.Remove(designerControlToolStripMenuItem.Name);
			nvc.Remove(designerCanvasToolStripMenuItem.Name);
			return nvc;
		}

		/// <summary>
		/// Change strings to translated
		/// </summary>
		public void LoadStrings()
		{
			// The canvas keeps its own strings, so it is reloaded together with this control.
			TranslationManager.LoadStrings(this);
			this.designerCanvas.LoadStrings();
		}
		#endregion

		/// <summary>
		/// Clear designer
		/// </summary>
		public void Clear()
		{
			// The FileName setter raises FileNameChanged. SetButtons is not called here, so
			// callers update the buttons themselves.
			FileName = string.Empty;
			designerCanvas.Clear();

			// Unlocks the canvas so that the next template loaded into it can be edited.
			designerCanvas.Locked = false;
		}

		/// <summary>
		/// Create a data source
		/// </summary>
		/// <param name="connectionString">Connection string</param>
		/// <param name="selectString">SQL select</param>
		/// <param name="paramName">Parameter name</param>
		public void CreateDataSource(string connectionString, string selectString, string paramName)
		{
			// Replaces any existing data source on the canvas. FileNameChanged is raised although
			// FileName itself stays the same.
			CardDesignerDataSource ds = new CardDesignerDataSource(connectionString, selectString, paramName);

			designerCanvas.DataSource = ds;

			FileNameChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Sets up a new template with the default card query. Clear empties FileName, so a caller
		/// such as ManageInDB sets the name again afterwards.
		/// </summary>
		public void CreateDataSource()
		{
			Clear();

			CreateDataSource(_connectionString, rsSelectString, "@IDKarta");

			// Loads the card with IDKarta = 1 so that data-bound items show a sample record.
			GetData(1);
		}

		/// <summary>
		/// Get changed info
		/// </summary>
		public bool Changed
		{
			get
			{
				return _changed;
			}
			set
			{
				// Events and SetButtons run only on a real change. Setting false when it is
				// already false refreshes nothing, which is why ManageInDB calls SetButtons
				// explicitly.
				if (_changed != value)
				{
					_changed = value;
					FileChanged?.Invoke(this, EventArgs.Empty);
					SetButtons();
				}
			}
		}

		/// <summary>
		/// Get data according to param
		/// </summary>
		/// <param name="param"></param>
		public void GetData(object param)
		{
			// Exceptions from the canvas reach the caller. CreateDataSource() and the data-bound
			// button handlers do not catch them.
			try
			{
				designerCanvas.GetData(param);
			}
            catch (Exception ex)
            {
                throw ex;
            }
		}

		/// <summary>
		/// Read data from XmlDocument
		/// </summary>
		/// <param name="doc">XmlDocument</param>
		/// <returns></returns>
		public bool ReadXmlDocument(XmlDocument doc)
		{
			Cursor.Current = Cursors.WaitCursor;
			// Reads only the first child of the root. This matches WriteXmlDocument, which appends
			// a single canvas element. Errors surface as exceptions, and the return value is
			// always true.
			designerCanvas.LoadFromXml(doc.DocumentElement.FirstChild, _database.ConnectionString);
			Cursor.Current = Cursors.Default;
			return true;
		}

		/// <summary>
		/// Write data to XmlDocument
		/// </summary>
		/// <returns></returns>
		public XmlDocument WriteXmlDocument()
		{
			Cursor.Current = Cursors.WaitCursor;
			XmlDocument doc = new XmlDocument();

			// Creates an empty CardDesigner root. The canvas element appended next becomes its
			// only child.
			doc.LoadXml("<?xml version=\"1.0\" encoding=\"unicode\"?><!-- GARMENIX Administrator Cards Designer --><CardDesigner></CardDesigner>");

			doc.DocumentElement.AppendChild(designerCanvas.SaveToXml(doc));

			Cursor.Current = Cursors.Default;

			return doc;
		}

		/// <summary>
		/// Load designer from file
		/// </summary>
		public void LoadFromFile()
		{
			try
			{
				// design filter - [friendly name|dos wildcards|friendly name|dos wildcards...]
				// example: all files (.)|*.|Visual Basic Projects (.vbp)|*.vbp|Visual Basic Files (.bas)|*.bas|Visual Basic Add-In Designer (.dsr)|*.dsr

				openFileDialog1.DefaultExt = "ctxf";
				openFileDialog1.Filter = rsFileFilter;
				openFileDialog1.FileName = _exportFileName;
				// Keeps the current name and record, because Clear below empties FileName. They
				// are restored after the import so the template stays linked to its database
				// record.
				string fileName = FileName;
				IDFile file = File;

				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					Cursor.Current = Cursors.WaitCursor;
					XmlDocument doc = new XmlDocument();

					// Loading happens before Clear, so a file that cannot be read or parsed leaves
					// the canvas untouched and only shows the error below.
					doc.Load(openFileDialog1.FileName);

					Clear();

					ReadXmlDocument(doc);

					Cursor.Current = Cursors.Default;

					FileName = fileName;
					File = file;
					// Imported content is not yet stored in the database, so the template is
					// marked changed and Save becomes enabled.
					Changed = true;
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// Save designer to buffered file
		/// </summary>
		public void SaveToFile()
		{
			// First export: SaveToFileAs asks for a path, stores it and calls back into this
			// method, which then takes the save branch.
			if (_exportFileName == string.Empty)
			{
				// Save as
				SaveToFileAs();
				return;
			}

			// Save immediately
			Cursor.Current = Cursors.WaitCursor;
			XmlDocument doc = WriteXmlDocument();

			doc.Save(_exportFileName);
			Cursor.Current = Cursors.Default;
			// Clearing the path means the next export asks for a file name again.
			_exportFileName = string.Empty;
		}

		/// <summary>
		/// Save designer to file
		/// </summary>
		public void SaveToFileAs()
		{
			// design filter - [friendly name|dos wildcards|friendly name|dos wildcards...]
			// example: all files (.)|*.|Visual Basic Projects (.vbp)|*.vbp|Visual Basic Files (.bas)|*.bas|Visual Basic Add-In Designer (.dsr)|*.dsr

			saveFileDialog1.DefaultExt = "ctxf";
			saveFileDialog1.Filter = rsFileFilter;
			saveFileDialog1.FileName = _exportFileName;

			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// The path must be set before the call. Otherwise SaveToFile would open the dialog
				// again.
				_exportFileName = saveFileDialog1.FileName;
				SaveToFile();
			}
		}

		#region User Interface Event Handlers

		/// <summary>
		/// Make the designer area smaller when smaller than viewing area
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void splitContainer1_Panel1_Resize(object sender, System.EventArgs e)
		{
			// Centres the canvas when it is smaller than the panel, and pins it to 0 otherwise so
			// the panel's AutoScroll can reach it. Example: a panel width of 514 with a canvas
			// width of 288 gives Left = (514 - 288) / 2 = 113. The zoom handlers also call this
			// directly with Panel1 as the sender.
			if ((sender as Panel).Width > designerCanvas.Width)
			{
				designerCanvas.Left = ((sender as Panel).Width - designerCanvas.Width) / 2;
			}
			else
			{
				designerCanvas.Left = 0;
			}
			if ((sender as Panel).Height > designerCanvas.Height)
			{
				designerCanvas.Top = ((sender as Panel).Height - designerCanvas.Height) / 2;
			}
			else
			{
				designerCanvas.Top = 0;
			}
		}

		/// <summary>
		/// Set property grid according to the selected object
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="sel"></param>
		private void designerCanvas1_SelectedObjectChanged(object sender, IDesignerObject sel)
		{
			// Only the selection decides copy and cut here. SetButtons, which runs on lock and
			// Changed changes, also takes the lock into account.
			toolStripButtonCopy.Enabled = (designerCanvas.SelectedObject != null);
			toolStripButtonCut.Enabled = (designerCanvas.SelectedObject != null);
			toolStripButtonPaste.Enabled = _objectInClipboard;
			propertyGrid.SelectedObject = sel;
		}

		/// <summary>
		/// Add rectangle drawing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonRectangle_Click(object sender, System.EventArgs e)
		{
			// Each add button places its new object at (10, 10) and selects it, so the property
			// grid shows it straight away through SelectedObjectChanged.
			designerCanvas.SelectedObject = designerCanvas.AddObject(new ColorRectangle(new Rectangle(10, 10, 50, 50)));
			Changed = true;
		}

		/// <summary>
		/// Add circle rectangle drawing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonElipse_Click(object sender, System.EventArgs e)
		{
			designerCanvas.SelectedObject = designerCanvas.AddObject(new ColorCircle(new Rectangle(10, 10, 50, 50)));
			Changed = true;
		}

		/// <summary>
		/// Add text
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonText_Click(object sender, System.EventArgs e)
		{
			designerCanvas.SelectedObject = designerCanvas.AddObject(new TextArea(new Rectangle(10, 10, 100, 20), "Text"));
			Changed = true;
		}

		/// <summary>
		/// Add image
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonImage_Click(object sender, System.EventArgs e)
		{
			designerCanvas.SelectedObject = designerCanvas.AddObject(new DesignerBitmap(new Rectangle(10, 10, 50, 50)));
			Changed = true;
		}

		/// <summary>
		/// Add binding text
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonDBText_Click(object sender, System.EventArgs e)
		{
			// Data-bound items need a data source. If none exists, one is built from
			// _connectionString with the default query and the sample card 1, without clearing the
			// template.
			if (designerCanvas.DataSource == null)
			{
				CreateDataSource(_connectionString, rsSelectString, "@IDKarta");
				GetData(1);
			}

			designerCanvas.SelectedObject = designerCanvas.AddObject(new BindingTextArea(new Rectangle(10, 10, 100, 20)));
			Changed = true;
		}

		/// <summary>
		/// Add binding image
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonDBImage_Click(object sender, System.EventArgs e)
		{

			if (designerCanvas.DataSource == null)
			{
				CreateDataSource(_connectionString, rsSelectString, "@IDKarta");
				GetData(1);
			}

			designerCanvas.SelectedObject = designerCanvas.AddObject(new BindingBitmap(new Rectangle(10, 10, 50, 50)));
			Changed = true;
		}

		/// <summary>
		/// Copy selected object
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonCopy_Click(object sender, System.EventArgs e)
		{
			// Copy and cut only record that something was copied; the clipboard content itself is
			// handled by the canvas.
			_objectInClipboard = true;
			designerCanvas.CopySelectedObjectToClipboard();
		}

		/// <summary>
		/// Cut selected object
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonCut_Click(object sender, System.EventArgs e)
		{
			_objectInClipboard = true;
			// The object must be copied before it is removed, because removal drops the selection
			// that the copy reads.
			designerCanvas.CopySelectedObjectToClipboard();
			designerCanvas.RemoveSelectedObject();
		}

		/// <summary>
		/// Paste selected object from clipboard
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonPaste_Click(object sender, System.EventArgs e)
		{
			designerCanvas.PasteObjectFromClipoard();
		}

		/// <summary>
		/// Manage templates in database
		/// </summary>
		private void ManageInDB()
		{
			try
			{
				// Passes the current record's Id, or 0 when no record is open. The dialog returns
				// the chosen file and its result.
				IDFile file = EditCardDesignTemplatesDlg.Edit(_database, _gtDatabase, out var result, _file == null ? 0 : _file.Id);

				if (result == DialogResult.OK)
				{
					// Clear settings
					designerCanvas.Clear();

					if (file != null) // Template selected
					{
						Cursor.Current = Cursors.WaitCursor;

						// A record with no data is a new template, so it starts from the default
						// data source instead of XML.
						if (file.Data.Length > 0)
						{
							var doc = new XmlDocument();

							// Reverses SaveToDB, which stores doc.OuterXml as UTF-8 bytes.
							var xmlString = System.Text.Encoding.UTF8.GetString(file.Data);

							doc.LoadXml(xmlString);
							// A template that cannot be read is reported, but the record still
							// becomes the current file below.
							try
							{
								ReadXmlDocument(doc);
							}
							catch (Exception ex)
							{
								MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
						else
						{
							CreateDataSource();
						}

						// FileName is set after CreateDataSource, which empties it through Clear.
						// SetButtons is called explicitly because Changed = false may not change
						// the flag.
						File = file;
						FileName = file.Name;
						Changed = false;
						SetButtons();
					}
					else // No template
					{
						// With no record, FileName is empty, so SetButtons returns the control to
						// its fully disabled state.
						File = null;
						FileName = string.Empty;
						Changed = false;
						SetButtons();
					}
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
			finally
			{
				// Restores the cursor on every path, including the error paths above.
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Save current template
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonSave_Click(object sender, System.EventArgs e)
		{
			SaveToDB();
		}

		/// <summary>
		/// Save current template to DB
		/// </summary>
		public void SaveToDB()
		{
			Cursor.Current = Cursors.WaitCursor;

			// Requires _file. The Save button is enabled only while FileName is non-empty, and
			// ManageInDB pairs a non-empty name with a non-null File.
			XmlDocument doc = WriteXmlDocument();

			_file.Data = System.Text.Encoding.UTF8.GetBytes(doc.OuterXml);

			_gtDatabase.Save(_file);
			// Runs only after the save succeeds. If GTDatabase.Save throws, the template stays
			// marked changed.
			Changed = false;

			Cursor.Current = Cursors.Default;
		}
        #endregion

		/// <summary>
		/// Deselect selected object
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void splitContainer1_Panel1_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A click on empty panel space outside the canvas clears the selection and therefore
			// the property grid.
			designerCanvas.SelectedObject = null;
		}

		/// <summary>
		/// Print document page
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void doc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			// Draws the card at the page origin.
			Point pt = new Point(0, 0);	// no image margin
			designerCanvas.Print(g, pt);
		}

		private void toolStripSplitButtonPrint_ButtonClick(object sender, System.EventArgs e)
		{
			// The dialog opens only when no printer is remembered. If it is cancelled, the name
			// stays empty and nothing is printed.
			if (_printerName == string.Empty && printDialog.ShowDialog() == DialogResult.OK)
			{
				_printerName = printDialog.PrinterSettings.PrinterName;
			}
			if (_printerName != string.Empty)
			{
				Print();
			}
		}

		/// <summary>
		/// Print card on a selected printer
		/// </summary>
		private void Print()
		{
			var doc = new System.Drawing.Printing.PrintDocument();
			doc.PrinterSettings.PrinterName = _printerName;
			// The handler prints one page, since it leaves HasMorePages at its default of false.
			doc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.doc_PrintPage);

			PaperSize psize = new PaperSize("ID Card ISO", 338, 213);
			PaperSize[] sizes = { psize };

			doc.Print();
		}

		/// <summary>
		/// Zoom 100%
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripSplitButtonMagnifier_ButtonClick(object sender, System.EventArgs e)
		{
			// BeginUpdate and EndUpdate bracket the zoom change and the recentring, so the canvas
			// is redrawn once at its new size. Clicking the split button itself always resets the
			// zoom to 100%.
			designerCanvas.BeginUpdate();
			designerCanvas.ZoomScale = 1.0f;
			splitContainer1_Panel1_Resize(splitContainer.Panel1, EventArgs.Empty);
			designerCanvas.EndUpdate();
		}

		/// <summary>
		/// Zoom 100%
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemMagnifier100_Click(object sender, System.EventArgs e)
		{
			designerCanvas.BeginUpdate();
			// Recentring calls the Panel1 resize handler with the canvas's current size.
			designerCanvas.ZoomScale = 1.0f;
			splitContainer1_Panel1_Resize(splitContainer.Panel1, EventArgs.Empty);
			designerCanvas.EndUpdate();
		}

		/// <summary>
		/// Zoom 150%
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemMagnifier150_Click(object sender, System.EventArgs e)
		{
			designerCanvas.BeginUpdate();
			// Same sequence as the 100% item, with a scale of 1.5.
			designerCanvas.ZoomScale = 1.5f;
			splitContainer1_Panel1_Resize(splitContainer.Panel1, EventArgs.Empty);
			designerCanvas.EndUpdate();
		}

		/// <summary>
		/// Zoom 200%
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripMenuItemMagnifier200_Click(object sender, System.EventArgs e)
		{
			designerCanvas.BeginUpdate();
			// Same sequence as the 100% item, with a scale of 2.0.
			designerCanvas.ZoomScale = 2.0f;
			splitContainer1_Panel1_Resize(splitContainer.Panel1, EventArgs.Empty);
			designerCanvas.EndUpdate();
		}

		/// <summary>
		/// Change lock state
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonLock_Click(object sender, System.EventArgs e)
		{
			// The canvas raises LockedChanged, and its handler re-runs SetButtons to swap the lock
			// icon and update the editing buttons.
			designerCanvas.Locked = !designerCanvas.Locked;
		}

		private void designerCanvas1_LockedChanged(object sender, EventArgs e)
		{
			SetButtons();
		}

		/// <summary>
		/// Set all buttons
		/// </summary>
		private void SetButtons()
		{
			// Lock button
			toolStripButtonLock.Image = designerCanvas.Locked ? Resources.lock_closed_16 : Resources.lock_open_16;

			// No open template: every editing and file command is off, and so are the canvas and
			// the grid.
			if (_fileName == string.Empty)
			{
				toolStripButtonSave.Enabled = false;
				toolStripButtonImport.Enabled = false;
				toolStripButtonExport.Enabled = false;
				toolStripButtonPrint.Enabled = false;
				toolStripButtonCopy.Enabled = false;
				toolStripButtonCut.Enabled = false;
				toolStripButtonPaste.Enabled = false;
				toolStripButtonLock.Enabled = false;
				toolStripSplitButtonMagnifier.Enabled = false;
				toolStripButtonRectangle.Enabled = false;
				toolStripButtonElipse.Enabled = false;
				toolStripButtonText.Enabled = false;
				toolStripButtonImage.Enabled = false;
				toolStripButtonDBText.Enabled = false;
				toolStripButtonDBImage.Enabled = false;
				designerCanvas.Enabled = false;
				propertyGrid.Enabled = false;
			}
			else
			{
				// Save is enabled only while there are unsaved changes. Commands that modify
				// content, and paste, are also disabled while the canvas is locked.
				toolStripButtonSave.Enabled = Changed;
				toolStripButtonImport.Enabled = true;
				toolStripButtonExport.Enabled = true;
				toolStripButtonPrint.Enabled = true;
				toolStripButtonCopy.Enabled = !designerCanvas.Locked && designerCanvas.SelectedObject != null;
				toolStripButtonCut.Enabled = !designerCanvas.Locked && designerCanvas.SelectedObject != null;
				toolStripButtonPaste.Enabled = !designerCanvas.Locked && _objectInClipboard;
				toolStripButtonLock.Enabled = true;
				toolStripSplitButtonMagnifier.Enabled = true;
				toolStripButtonRectangle.Enabled = !designerCanvas.Locked;
				toolStripButtonElipse.Enabled = !designerCanvas.Locked;
				toolStripButtonText.Enabled = !designerCanvas.Locked;
				toolStripButtonImage.Enabled = !designerCanvas.Locked;
				toolStripButtonDBText.Enabled = !designerCanvas.Locked;
				toolStripButtonDBImage.Enabled = !designerCanvas.Locked;
				designerCanvas.Enabled = true;
				propertyGrid.Enabled = true;
			}
		}

		private void toolStripButtonManage_Click(object sender, EventArgs e)
		{
			// Cancel aborts. Yes saves to the database before the dialog opens. No continues and
			// drops the changes.
			if (Changed)
			{
				var mbResult = MessageBox.Show(rsUnsavedChanges, DiaText.QUESTION, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (mbResult == DialogResult.Cancel)
					return;
				else if (mbResult == DialogResult.Yes) 
				{ 
					SaveToDB();
				}
			}

			ManageInDB();
		}

		private void toolStripButtonChangeSQL_Click(object sender, EventArgs e)
		{
			// Only Yes raises ChangeSQLServer. No and Cancel both do nothing.
			if (MessageBox.Show(rsChangeSQL, DiaText.QUESTION, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
			   ChangeSQLServer?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raise change flag
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DesignerCanvas_FileChanged(object sender, EventArgs e)
		{
			// Any change reported by the canvas marks the template as unsaved and refreshes the
			// buttons.
			Changed = true;
		}

		private void environmentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OptionsOpened?.Invoke(this, EventArgs.Empty);
		}

		private void mainWindowToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.TranslateAttempt?.Invoke(this, EventArgs.Empty);
		}

		private void diaTextsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// DiaText strings are translated through a new instance.
			TranslationManager.Manager.Translate(new DiaText());
		}

		private void designerControlToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TranslationManager.Manager.Translate(this);
			// Reloads the strings right away so the translated texts appear without a restart.
			this.LoadStrings();
		}

		private void designerCanvasToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A new DesignerCanvas instance serves as the translation target for the canvas's
			// strings. LoadStrings then applies them to the live canvas.
			TranslationManager.Manager.Translate(new DesignerCanvas());
			this.LoadStrings();
		}

		private void toolStripButtonPrint_Click(object sender, EventArgs e)
		{
			if (ShowPrintDialog)
			{
				// Preselects the remembered printer so the dialog opens on it.
				if (this._printerName != string.Empty)
					printDialog.PrinterSettings.PrinterName = _printerName;

				DialogResult result = printDialog.ShowDialog();
				if (result == DialogResult.OK)
				{
					_printerName = printDialog.PrinterSettings.PrinterName;

					if (_printerName != string.Empty)
					{
						Print();
					}
				}
			}
			else
			{
				// Without a dialog, the printer given by the host is remembered and used.
				_printerName = SelectedPrinterName;
				Print();
			}
		}

		private void helpToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Checks that the file exists next to the executing assembly before PDFHelp is given
			// just the file name.
			var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)+"\\"+rsHelpFileName;

			if (System.IO.File.Exists(path))
			{
				PDFHelp.ShowHelp(rsHelpFileName);
			}
			else
			{
				MessageBox.Show(DiaText.CannotOpenHelpFile, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void toolStripButtonImport_Click(object sender, EventArgs e)
		{
            // Importing overwrites the canvas, so only Yes continues. No and Cancel leave the
            // template as it is.
            if (DialogResult.Yes == MessageBox.Show(rsImportQuestion, DiaText.QUESTION, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
                LoadFromFile();
            }
		}

		/// <summary>
		/// Export to XML file
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void toolStripButtonExport_Click(object sender, EventArgs e)
		{
			// Goes through SaveToFile, which asks for a path every time because the path is
			// emptied after each save.
			SaveToFile();
		}

		/// <summary>
		/// Force page to paint to force redraw at program start
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void splitContainer_Panel1_Paint(object sender, PaintEventArgs e)
		{
			// Runs the 100% zoom on the first paint, when Panel1 has its real size, so the canvas
			// starts centred.
			if (_firstPaint)
			{
				toolStripMenuItemMagnifier100_Click(this, EventArgs.Empty);
				_firstPaint = false;
			}
		}
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Container components are disposed only on an explicit Dispose, not during
			// finalisation.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.designerCanvas = new SelriVex.CardDesigner.DesignerCanvas();
			this.toolStripTopMenu = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonChangeSQL = new System.Windows.Forms.ToolStripButton();
			this.toolStripSplitButtonOptions = new System.Windows.Forms.ToolStripSplitButton();
			this.environmentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSplitButtonTranslate = new System.Windows.Forms.ToolStripSplitButton();
			this.mainWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.diaTextsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.designerControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.designerCanvasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonManage = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonImport = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonExport = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonPrint = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonCopy = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonCut = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonPaste = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonLock = new System.Windows.Forms.ToolStripButton();
			this.toolStripSplitButtonMagnifier = new System.Windows.Forms.ToolStripSplitButton();
			this.toolStripMenuItemMagnifier100 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemMagnifier150 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemMagnifier200 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonRectangle = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonElipse = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonText = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonImage = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonDBText = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDBImage = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.toolStripTopMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ControlDark;
			this.propertyGrid.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(238, 466);
			this.propertyGrid.TabIndex = 7;
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 25);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.AutoScroll = true;
			this.splitContainer.Panel1.BackColor = System.Drawing.SystemColors.AppWorkspace;
			this.splitContainer.Panel1.Controls.Add(this.designerCanvas);
			this.splitContainer.Panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.splitContainer_Panel1_Paint);
			this.splitContainer.Panel1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.splitContainer1_Panel1_MouseClick);
			this.splitContainer.Panel1.Resize += new System.EventHandler(this.splitContainer1_Panel1_Resize);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.propertyGrid);
			this.splitContainer.Size = new System.Drawing.Size(756, 466);
			this.splitContainer.SplitterDistance = 514;
			this.splitContainer.TabIndex = 4;
			// 
			// designerCanvas
			// 
			this.designerCanvas.DataSource = null;
			this.designerCanvas.DocumentHeight = 190;
			this.designerCanvas.DocumentWidth = 288;
			this.designerCanvas.Location = new System.Drawing.Point(97, 147);
			this.designerCanvas.Name = "designerCanvas";
			this.designerCanvas.SelectedObject = null;
			this.designerCanvas.Size = new System.Drawing.Size(288, 190);
			this.designerCanvas.TabIndex = 4;
			this.designerCanvas.ZoomScale = 1F;
			this.designerCanvas.FileChanged += new System.EventHandler(this.DesignerCanvas_FileChanged);
			this.designerCanvas.LockedChanged += new System.EventHandler(this.designerCanvas1_LockedChanged);
			this.designerCanvas.SelectedObjectChanged += new SelriVex.CardDesigner.DesignerCanvas.OnSelectedObjectChanged(this.designerCanvas1_SelectedObjectChanged);
			// 
			// toolStripTopMenu
			// 
			this.toolStripTopMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonChangeSQL,
            this.toolStripSplitButtonOptions,
            this.toolStripSplitButtonTranslate,
            this.toolStripSeparator6,
            this.toolStripButtonManage,
            this.toolStripButtonSave,
            this.toolStripSeparator7,
            this.toolStripButtonImport,
            this.toolStripButtonExport,
            this.toolStripSeparator3,
            this.toolStripButtonPrint,
            this.toolStripSeparator2,
            this.toolStripButtonCopy,
            this.toolStripButtonCut,
            this.toolStripButtonPaste,
            this.toolStripSeparator1,
            this.toolStripButtonLock,
            this.toolStripSplitButtonMagnifier,
            this.toolStripSeparator4,
            this.toolStripButtonRectangle,
            this.toolStripButtonElipse,
            this.toolStripButtonText,
            this.toolStripButtonImage,
            this.toolStripSeparator5,
            this.toolStripButtonDBText,
            this.toolStripButtonDBImage});
			this.toolStripTopMenu.Location = new System.Drawing.Point(0, 0);
			this.toolStripTopMenu.Name = "toolStripTopMenu";
			this.toolStripTopMenu.Size = new System.Drawing.Size(756, 25);
			this.toolStripTopMenu.TabIndex = 5;
			this.toolStripTopMenu.Text = "toolStrip1";
			// 
			// toolStripButtonChangeSQL
			// 
			this.toolStripButtonChangeSQL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonChangeSQL.Image = ((System.Drawing.Image)(Resources.sql_161));
			this.toolStripButtonChangeSQL.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonChangeSQL.Name = "toolStripButtonChangeSQL";
			this.toolStripButtonChangeSQL.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonChangeSQL.Text = "Změna SQL Serveru";
			this.toolStripButtonChangeSQL.Click += new System.EventHandler(this.toolStripButtonChangeSQL_Click);
			// 
			// toolStripSplitButtonOptions
			// 
			this.toolStripSplitButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSplitButtonOptions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.environmentToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.toolStripSplitButtonOptions.Image = ((System.Drawing.Image)(Resources.help));
			this.toolStripSplitButtonOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSplitButtonOptions.Name = "toolStripSplitButtonOptions";
			this.toolStripSplitButtonOptions.Size = new System.Drawing.Size(32, 22);
			this.toolStripSplitButtonOptions.Text = "Možnosti";
			// 
			// environmentToolStripMenuItem
			// 
			this.environmentToolStripMenuItem.Image = ((System.Drawing.Image)(Resources.setting_16));
			this.environmentToolStripMenuItem.Name = "environmentToolStripMenuItem";
			this.environmentToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.environmentToolStripMenuItem.Text = "Nastavení";
			this.environmentToolStripMenuItem.Click += new System.EventHandler(this.environmentToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.Image = ((System.Drawing.Image)(Resources.information));
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
			this.helpToolStripMenuItem.Text = "Nápověda";
			this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
			// 
			// toolStripSplitButtonTranslate
			// 
			this.toolStripSplitButtonTranslate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSplitButtonTranslate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mainWindowToolStripMenuItem,
            this.diaTextsToolStripMenuItem,
            this.designerControlToolStripMenuItem,
            this.designerCanvasToolStripMenuItem});
			this.toolStripSplitButtonTranslate.Image = ((System.Drawing.Image)(Resources.cog_go_16));
			this.toolStripSplitButtonTranslate.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripSplitButtonTranslate.Name = "toolStripSplitButtonTranslate";
			this.toolStripSplitButtonTranslate.Size = new System.Drawing.Size(32, 22);
			this.toolStripSplitButtonTranslate.Text = "Translate";
			// 
			// mainWindowToolStripMenuItem
			// 
			this.mainWindowToolStripMenuItem.Name = "mainWindowToolStripMenuItem";
			this.mainWindowToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.mainWindowToolStripMenuItem.Text = "MainWindow";
			this.mainWindowToolStripMenuItem.Click += new System.EventHandler(this.mainWindowToolStripMenuItem_Click);
			// 
			// diaTextsToolStripMenuItem
			// 
			this.diaTextsToolStripMenuItem.Name = "diaTextsToolStripMenuItem";
			this.diaTextsToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.diaTextsToolStripMenuItem.Text = "DiaTexts";
			this.diaTextsToolStripMenuItem.Click += new System.EventHandler(this.diaTextsToolStripMenuItem_Click);
			// 
			// designerControlToolStripMenuItem
			// 
			this.designerControlToolStripMenuItem.Name = "designerControlToolStripMenuItem";
			this.designerControlToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.designerControlToolStripMenuItem.Text = "DesignerControl";
			this.designerControlToolStripMenuItem.Click += new System.EventHandler(this.designerControlToolStripMenuItem_Click);
			// 
			// designerCanvasToolStripMenuItem
			// 
			this.designerCanvasToolStripMenuItem.Name = "designerCanvasToolStripMenuItem";
			this.designerCanvasToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
			this.designerCanvasToolStripMenuItem.Text = "DesignerCanvas";
			this.designerCanvasToolStripMenuItem.Click += new System.EventHandler(this.designerCanvasToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonManage
			// 
			this.toolStripButtonManage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonManage.Image = ((System.Drawing.Image)(Resources.arrow_16));
			this.toolStripButtonManage.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonManage.Name = "toolStripButtonManage";
			this.toolStripButtonManage.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonManage.Text = "Spravovat šablony";
			this.toolStripButtonManage.Click += new System.EventHandler(this.toolStripButtonManage_Click);
			// 
			// toolStripButtonSave
			// 
			this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSave.Image = ((System.Drawing.Image)(Resources.disk_16));
			this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSave.Name = "toolStripButtonSave";
			this.toolStripButtonSave.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSave.Text = "Uložit";
			this.toolStripButtonSave.Click += new System.EventHandler(this.toolStripButtonSave_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonImport
			// 
			this.toolStripButtonImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonImport.Image = ((System.Drawing.Image)(Resources.import_16));
			this.toolStripButtonImport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonImport.Name = "toolStripButtonImport";
			this.toolStripButtonImport.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonImport.Text = "Import šablony...";
			this.toolStripButtonImport.Click += new System.EventHandler(this.toolStripButtonImport_Click);
			// 
			// toolStripButtonExport
			// 
			this.toolStripButtonExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonExport.Image = ((System.Drawing.Image)(Resources.export_16));
			this.toolStripButtonExport.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonExport.Name = "toolStripButtonExport";
			this.toolStripButtonExport.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonExport.Text = "Export šablony...";
			this.toolStripButtonExport.Click += new System.EventHandler(this.toolStripButtonExport_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonPrint
			// 
			this.toolStripButtonPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPrint.Image = ((System.Drawing.Image)(Resources.printer_16));
			this.toolStripButtonPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonPrint.Name = "toolStripButtonPrint";
			this.toolStripButtonPrint.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonPrint.Text = "Tisk";
			this.toolStripButtonPrint.Click += new System.EventHandler(this.toolStripButtonPrint_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonCopy
			// 
			this.toolStripButtonCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonCopy.Image = ((System.Drawing.Image)(Resources.page_white_copy_16));
			this.toolStripButtonCopy.ImageTransparentColor = System.Drawing.Color.Olive;
			this.toolStripButtonCopy.Name = "toolStripButtonCopy";
			this.toolStripButtonCopy.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonCopy.Text = "Kopírovat";
			this.toolStripButtonCopy.Click += new System.EventHandler(this.toolStripButtonCopy_Click);
			// 
			// toolStripButtonCut
			// 
			this.toolStripButtonCut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonCut.Image = ((System.Drawing.Image)(Resources.cut_16));
			this.toolStripButtonCut.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonCut.Name = "toolStripButtonCut";
			this.toolStripButtonCut.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonCut.Text = "Vystřihnout";
			this.toolStripButtonCut.Click += new System.EventHandler(this.toolStripButtonCut_Click);
			// 
			// toolStripButtonPaste
			// 
			this.toolStripButtonPaste.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonPaste.Image = ((System.Drawing.Image)(Resources.page_white_paste_16));
			this.toolStripButtonPaste.ImageTransparentColor = System.Drawing.Color.Olive;
			this.toolStripButtonPaste.Name = "toolStripButtonPaste";
			this.toolStripButtonPaste.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonPaste.Text = "Vložit";
			this.toolStripButtonPaste.Click += new System.EventHandler(this.toolStripButtonPaste_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonLock
			// 
			this.toolStripButtonLock.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLock.Image = ((System.Drawing.Image)(Resources.lock_open_16));
			this.toolStripButtonLock.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonLock.Name = "toolStripButtonLock";
			this.toolStripButtonLock.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonLock.Text = "Zámek";
			this.toolStripButtonLock.Click += new System.EventHandler(this.toolStripButtonLock_Click);
			// 
			// toolStripSplitButtonMagnifier
			// 
			this.toolStripSplitButtonMagnifier.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripSplitButtonMagnifier.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMagnifier100,
            this.toolStripMenuItemMagnifier150,
            this.toolStripMenuItemMagnifier200});
			this.toolStripSplitButtonMagnifier.Image = ((System.Drawing.Image)(Resources._16_Find));
			this.toolStripSplitButtonMagnifier.ImageTransparentColor = System.Drawing.Color.Olive;
			this.toolStripSplitButtonMagnifier.Name = "toolStripSplitButtonMagnifier";
			this.toolStripSplitButtonMagnifier.Size = new System.Drawing.Size(32, 22);
			this.toolStripSplitButtonMagnifier.Text = "Zoom";
			this.toolStripSplitButtonMagnifier.ButtonClick += new System.EventHandler(this.toolStripSplitButtonMagnifier_ButtonClick);
			// 
			// toolStripMenuItemMagnifier100
			// 
			this.toolStripMenuItemMagnifier100.Name = "toolStripMenuItemMagnifier100";
			this.toolStripMenuItemMagnifier100.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItemMagnifier100.Text = "100%";
			this.toolStripMenuItemMagnifier100.Click += new System.EventHandler(this.toolStripMenuItemMagnifier100_Click);
			// 
			// toolStripMenuItemMagnifier150
			// 
			this.toolStripMenuItemMagnifier150.Name = "toolStripMenuItemMagnifier150";
			this.toolStripMenuItemMagnifier150.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItemMagnifier150.Text = "150%";
			this.toolStripMenuItemMagnifier150.Click += new System.EventHandler(this.toolStripMenuItemMagnifier150_Click);
			// 
			// toolStripMenuItemMagnifier200
			// 
			this.toolStripMenuItemMagnifier200.Name = "toolStripMenuItemMagnifier200";
			this.toolStripMenuItemMagnifier200.Size = new System.Drawing.Size(152, 22);
			this.toolStripMenuItemMagnifier200.Text = "200%";
			this.toolStripMenuItemMagnifier200.Click += new System.EventHandler(this.toolStripMenuItemMagnifier200_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonRectangle
			// 
			this.toolStripButtonRectangle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonRectangle.Image = ((System.Drawing.Image)(Resources.rectangle_16));
			this.toolStripButtonRectangle.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonRectangle.Name = "toolStripButtonRectangle";
			this.toolStripButtonRectangle.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonRectangle.Text = "Obdélník";
			this.toolStripButtonRectangle.Click += new System.EventHandler(this.toolStripButtonRectangle_Click);
			// 
			// toolStripButtonElipse
			// 
			this.toolStripButtonElipse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonElipse.Image = ((System.Drawing.Image)(Resources.elipse_16));
			this.toolStripButtonElipse.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonElipse.Name = "toolStripButtonElipse";
			this.toolStripButtonElipse.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonElipse.Text = "Elipsa";
			this.toolStripButtonElipse.Click += new System.EventHandler(this.toolStripButtonElipse_Click);
			// 
			// toolStripButtonText
			// 
			this.toolStripButtonText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonText.Image = ((System.Drawing.Image)(Resources.text_16));
			this.toolStripButtonText.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonText.Name = "toolStripButtonText";
			this.toolStripButtonText.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonText.Text = "Text";
			this.toolStripButtonText.Click += new System.EventHandler(this.toolStripButtonText_Click);
			// 
			// toolStripButtonImage
			// 
			this.toolStripButtonImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonImage.Image = ((System.Drawing.Image)(Resources.picture_16));
			this.toolStripButtonImage.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonImage.Name = "toolStripButtonImage";
			this.toolStripButtonImage.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonImage.Text = "Obrázek";
			this.toolStripButtonImage.Click += new System.EventHandler(this.toolStripButtonImage_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonDBText
			// 
			this.toolStripButtonDBText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDBText.Image = ((System.Drawing.Image)(Resources.text_sql_16));
			this.toolStripButtonDBText.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonDBText.Name = "toolStripButtonDBText";
			this.toolStripButtonDBText.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDBText.Text = "Text z databáze";
			this.toolStripButtonDBText.Click += new System.EventHandler(this.toolStripButtonDBText_Click);
			// 
			// toolStripButtonDBImage
			// 
			this.toolStripButtonDBImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonDBImage.Image = ((System.Drawing.Image)(Resources.picture_sql_16));
			this.toolStripButtonDBImage.ImageTransparentColor = System.Drawing.Color.White;
			this.toolStripButtonDBImage.Name = "toolStripButtonDBImage";
			this.toolStripButtonDBImage.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonDBImage.Text = "Obrázek z databáze";
			this.toolStripButtonDBImage.Click += new System.EventHandler(this.toolStripButtonDBImage_Click);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 23);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// printDialog
			// 
			this.printDialog.AllowPrintToFile = false;
			this.printDialog.ShowNetwork = false;
			this.printDialog.UseEXDialog = true;
			// 
			// DesignerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainer);
			this.Controls.Add(this.toolStripTopMenu);
			this.Name = "DesignerControl";
			this.Size = new System.Drawing.Size(756, 491);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.toolStripTopMenu.ResumeLayout(false);
			this.toolStripTopMenu.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
        }
        #endregion
		#endregion

		/// <summary>
		/// These toolbar items are created and wired in InitializeComponent, and SetButtons toggles
		/// most of them.
		/// </summary>
		private ToolStrip toolStripTopMenu;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButtonRectangle;
        private ToolStripButton toolStripButtonElipse;
        private ToolStripButton toolStripButtonText;
        private ToolStripButton toolStripButtonImage;
        private ToolStripButton toolStripButtonCopy;
        private ToolStripButton toolStripButtonCut;
        private ToolStripButton toolStripButtonPaste;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonSave;
        private ToolStripSeparator toolStripSeparator2;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripSeparator toolStripSeparator3;
        private PrintDialog printDialog;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSplitButton toolStripSplitButtonMagnifier;
        private ToolStripMenuItem toolStripMenuItemMagnifier100;
        private ToolStripMenuItem toolStripMenuItemMagnifier150;
        private ToolStripMenuItem toolStripMenuItemMagnifier200;
        private ToolStripButton toolStripButtonDBText;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButtonDBImage;
        private ToolStripButton toolStripButtonLock;
        private ToolStripButton toolStripButtonManage;
        private ToolStripButton toolStripButtonChangeSQL;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSplitButton toolStripSplitButtonOptions;
        private ToolStripMenuItem environmentToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripSplitButton toolStripSplitButtonTranslate;
        private ToolStripMenuItem mainWindowToolStripMenuItem;
        private ToolStripMenuItem diaTextsToolStripMenuItem;
        private ToolStripMenuItem designerControlToolStripMenuItem;
        private ToolStripMenuItem designerCanvasToolStripMenuItem;
        private ToolStripButton toolStripButtonPrint;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripButton toolStripButtonImport;
        private ToolStripButton toolStripButtonExport;
    }
}

/*
 * Hosts a zoomable design surface for card layouts. It keeps an ordered list of designer objects,
 * paints them into an off-screen bitmap, and lets the mouse and a selection tracker move or resize
 * the selected object. Index 0 of the list is the front-most object: painting and saving walk from
 * the last index down to 0, while hit-testing walks up from 0 so the top object wins. A data
 * source supplies columns and row values to objects that implement the binding interface, which
 * ask for values by binding name through an event the canvas answers. Layouts round-trip through
 * XML, and clipboard copy and paste reuse that path, with the pasteObject flag telling LoadFromXml
 * to keep the current data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;
using System.Drawing.Imaging;
using RALLARIO.Winform.Translations;
using System.Collections.Specialized;

namespace SelriVex.CardDesigner
{
    public partial class DesignerCanvas : UserControl, IDesignerXML, ITranslatable
    {
        /// <summary>
        /// Signature of SelectedObjectChanged; sel is null when the selection was cleared.
        /// </summary>
        public delegate void OnSelectedObjectChanged(object sender, IDesignerObject sel);
        /// <summary>
        /// Raised after edits that change the layout (move, resize, remove, reorder, paste,
        /// visibility change), so a host can mark the document as modified.
        /// </summary>
        public event EventHandler FileChanged;

        public static int KeyMoveDistance = 1;
        /// <summary>
        /// Set by PasteObjectFromClipoard just before it calls LoadFromXml, which reads it to keep
        /// the existing data source and skip fetching data, then resets it in its finally block so
        /// the next normal load is unaffected.
        /// </summary>
        private bool pasteObject = false;


        /// <summary>
        /// Marked Translatable so TranslationManager can replace the text; shown as the warning
        /// when clipboard text cannot be pasted.
        /// </summary>
        [Translatable]
        static string rsClipboardDataInvalid = "The clipboard does not contain suitable data for inserting.";

        /// <summary>
        /// Document size in unscaled units; the control's pixel size is this multiplied by
        /// _zoomScale.
        /// </summary>
        int _width = 288;
        int _height = 190;
        /// <summary>
        /// Origin offset stored by Print and passed to each object's Print.
        /// </summary>
        Point _topLeft = new Point(0, 0);
		float _zoomScale = 1.0f;
        /// <summary>
        /// Z-ordered objects: index 0 is drawn last (on top) and is hit-tested first.
        /// </summary>
        DesignerObjectsList _objects = new DesignerObjectsList();
        /// <summary>
        /// Holds the selected object and draws and drives its resize handles; the selection is
        /// stored only here.
        /// </summary>
        RectTracker _tracker = new RectTracker();

        /// <summary>
        /// The setter raises LockedChanged on every assignment, even when the value does not
        /// change.
        /// </summary>
        public bool Locked
        {
            get { return _locked; }
            set { 
                _locked = value;
                if (LockedChanged != null)
                    LockedChanged(this, EventArgs.Empty);
            }
        }
        bool _locked = false;
        [Category("Designer Events"), Description("")]
        public event System.EventHandler LockedChanged;

        /// <summary>
        /// The setter moves the DataChanged subscription from the old source to the new one, so a
        /// replaced source no longer pushes updates into this canvas.
        /// </summary>
        CardDesignerDataSource _dataSource = null;
        [Browsable (false)]
        public CardDesignerDataSource DataSource
        {
            get { return _dataSource; }
            set
            {
                if (_dataSource != null)
                    _dataSource.DataChanged -= new EventHandler(_dataSource_DataChanged);
                _dataSource = value;
                if (_dataSource != null)
                    _dataSource.DataChanged += new EventHandler(_dataSource_DataChanged);
            }
        }

        /// <summary>
        /// Pushes the source's new column list to every binding container, re-raises
        /// SelectedObjectChanged when the selected object was among them so a property view can
        /// refresh, then repaints.
        /// </summary>
        void _dataSource_DataChanged(object sender, EventArgs e)
        {
            foreach( object o in _objects)
                if (o is ICardDesignerBindingContainer )
                {
                    (o as ICardDesignerBindingContainer).SetColumns( (sender as CardDesignerDataSource).Columns );
                    if (o is IDesignerObject)
                        if ((IDesignerObject)o == this.SelectedObject)
                        {
                            if (SelectedObjectChanged != null)
                                SelectedObjectChanged(this, this.SelectedObject);
                        }
                }

			Repaint();
        }

        /// <summary>
        /// Forwards param to the data source's query and rethrows its errors; with no data source
        /// set it throws.
        /// </summary>
        public void GetData(object param)
        {
            if (_dataSource != null)
            {
                try
                {
                    _dataSource.GetData(param);
                }
                catch (Exception exc)
                {
                   throw exc;
                }
            }
            else
                throw new Exception("No data source defined");
        }
        #region ITranslatable Members

        /// <summary>
        /// Applies translated strings first, then overrides the two menu texts with the shared
        /// DiaText values.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this);
            kopírovatToolStripMenuItem.Text = DiaText.Copy;
            vložitToolStripMenuItem.Text = DiaText.Paste;
        }

		/// <summary>
		/// Returns the translatable names minus the control itself and the two menu items whose
		/// texts LoadStrings takes from DiaText, so they are not offered for separate translation.
		/// </summary>
		public System.Collections.Specialized.NameValueCollection GetNames()
		{			
			NameValueCollection namevalueCol = TranslationManager.GetNames(this);
			namevalueCol.Remove(this.Name);
            namevalueCol.Remove((string)kopírovatToolStripMenuItem.Name);
            namevalueCol.Remove((string)vložitToolStripMenuItem.Name);
            return namevalueCol;
		}
        #endregion

		/// <summary>
		/// Updated by LoadFromXml with each object it adds, so a paste can select the last one.
		/// </summary>
		private IDesignerObject _lastInsertedObject = null;

		/// <summary>
		/// Assigning ZoomScale to itself recomputes the control's pixel size from the new width;
		/// for example 288 units at zoom 1.5 gives a 432 pixel wide control.
		/// </summary>
		[Category("Designer Properties"), Description("")]
        public int DocumentWidth
        {
            get { return _width; }
            set
            {
                _width = value;
                this.ZoomScale = this.ZoomScale; // reset width and height
            }
        }

        [Category("Designer Properties"), Description("")]
        public int DocumentHeight
        {
            get { return _height; }
            set
            {
                _height = value;
                this.ZoomScale = this.ZoomScale; // reset width and height
            }
        }

        /// <summary>
        /// The setter truncates document size times scale to whole pixels, pushes the scale to
        /// every object and repaints; for example 190 × 0.75 = 142.5 becomes a height of 142.
        /// </summary>
        [Category("Designer Properties"), Description(""), ReadOnly(false)]
        public float ZoomScale
        {
            get { return _zoomScale; }
            set
            {
                _zoomScale = value;
                this.Width = (int)(_width * _zoomScale);
                this.Height = (int)(_height * _zoomScale);
                foreach (IDesignerObject o in _objects)
                    o.SetZoomScale(_zoomScale);
                this.Repaint();
            }
        }

        [Category("Designer Events"), Description("")]
        public event OnSelectedObjectChanged SelectedObjectChanged;
        
        /// <summary>
        /// The setter always raises SelectedObjectChanged, including when set to null, and repaints
        /// so the tracker follows.
        /// </summary>
        [Browsable(false)]
        public IDesignerObject SelectedObject
        {
            get { return _tracker.Object; }
            set
            {
                _tracker.Object = value;
                if (this.SelectedObjectChanged != null)
                    this.SelectedObjectChanged(this, _tracker.Object);
                this.Repaint();
            }
        }

        public DesignerCanvas()
		{
			InitializeComponent();
            // Creates the back buffer at the initial client size; Repaint replaces it whenever the
            // client size no longer matches.
            temp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, PixelFormat.Format24bppRgb);
            this.LoadStrings();
           
		}

		Bitmap temp;
		/// <summary>
		/// Double-buffered draw: clears the bitmap to white, draws objects, then the tracker above
		/// them all, and copies the bitmap to the control through CreateGraphics. Does nothing
		/// while BeginUpdate is in effect.
		/// </summary>
		public void Repaint()
		{
            if (this._isUpdate == false)
            {
                // The client size changes after ZoomScale resizes the control, so the buffer must
                // be reallocated to cover it.
                if (temp.Width != this.ClientRectangle.Width || temp.Height != this.ClientRectangle.Height)
                    temp = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height, PixelFormat.Format24bppRgb);

                Graphics g = Graphics.FromImage(temp);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.FillRectangle(new SolidBrush(Color.White), this.ClientRectangle);

                // Back to front, so index 0 is painted last and ends on top.
                for (int i = _objects.Count - 1; i > -1; i--)
                {
                    _objects[i].Paint(g);
                }
                _tracker.Paint(g);

                Graphics dc = this.CreateGraphics();
                Point atd = new Point(0, 0);
                dc.DrawImage(temp, atd);
                dc.Dispose();
            }
        }

        // print the image
        public void Print(Graphics g, Point topLeft)
        {
            // Draws only the objects, in the same back-to-front order, with no white background
            // and no tracker, offset by topLeft.
            _topLeft = topLeft;
            // paint on the given image without painting the surroundings and without
            // the tracker
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            for (int i = _objects.Count - 1; i > -1; i--)
            {
                _objects[i].Print(g, _topLeft);
            }
        }

        /// <summary>
        /// Inserts at index 0 so a new object is front-most. Applies the current zoom, hands
        /// binding containers the column list when one is available and hooks their data requests.
        /// Does not raise FileChanged.
        /// </summary>
        public IDesignerObject AddObject(IDesignerObject o)
        {
            _objects.Insert(0, o);
            o.VisiblePropertyChanged += new EventHandler(o_VisiblePropertyChanged);
            o.SetZoomScale(_zoomScale);
            if (o is ICardDesignerBindingContainer)
            {
                if (this.DataSource != null && this.DataSource.Columns != null)
                {
                    (o as ICardDesignerBindingContainer).SetColumns(this.DataSource.Columns);
                }
                (o as ICardDesignerBindingContainer).CardDesignerBindingObjectDataRequest += 
                    new OnCardDesignerBindigObjectDataRequest(DesignerCanvas_CardDesignerBindingObjectDataRequest);
            }
            this.Repaint();
            return o;
        }

        /// <summary>
        /// Case-insensitive match of bindingName against column names, returning the Data value at
        /// the same index; only used when column and value counts agree. Example: columns [Name,
        /// City], Data ["A","B"], request "city" gives "B"; no match gives "&lt;no data&gt;".
        /// </summary>
        void DesignerCanvas_CardDesignerBindingObjectDataRequest(string bindingName, out object data)
        {
            if (_dataSource != null && _dataSource.Columns.Count == _dataSource.Data.Length)
            {
                for (int i = 0; i < _dataSource.Columns.Count; i++)
                {
                    if (string.Compare(bindingName, _dataSource.Columns[i].Name, true) == 0)
                    {
                        data = _dataSource.Data[i];
                        return;
                    }
                }
            }
            data = "<no data>";
        }

        public void Clear()
        {
            // Clears the selection before emptying the list so the tracker no longer holds a
            // removed object. Does not raise FileChanged.
            this.SelectedObject = null;
            _objects.Clear();
            this.Repaint();
        }

        /// <summary>
        /// A visibility toggle counts as a document edit.
        /// </summary>
        void o_VisiblePropertyChanged(object sender, EventArgs e)
        {
            if (FileChanged != null)
                FileChanged(this, EventArgs.Empty);
            this.Repaint();
        }

        /// <summary>
        /// _dX/_dY hold the offset from the pointer to the grabbed object's corner so dragging
        /// keeps the grab point: object at (50,40) clicked at (60,45) gives -10,-5, and the pointer
        /// at (100,80) then places it at (90,75).
        /// </summary>
        private bool _isUpdate = false;
        private int _dX, _dY;
        private void pb_MouseDown(object sender, MouseEventArgs e)
        {
            // A resize handle takes priority over picking another object; when locked, a handle
            // click neither resizes nor changes the selection.
            if (_tracker.CanResize(e.Location))
            {
                if (!_locked)
                    _tracker.StartResize(e.Location);
            }
            else
            {
                // Walks from the front-most object and stops at the first hit; if no object
                // contains the point the selection ends null, and with an empty list it stays
                // unchanged.
                for (int i = 0; i < _objects.Count; i++)
                {
                    Rectangle r = _objects[i].RescaleBounds();
                    if (r.Contains(e.Location))
                    {
                        _dX = r.X - e.X;
                        _dY = r.Y - e.Y;
                        this.SelectedObject = _objects[i];
                        break;
                    }
                    else
                        this.SelectedObject = null;
                }
            }
            this.Repaint();
        }

        private void pb_MouseUp(object sender, MouseEventArgs e)
        {
            // Re-raises SelectedObjectChanged after every release so bound views show the final
            // bounds.
            if (_tracker.IsResing() && !_locked)
                _tracker.StopResize(e.Location);
            this.Repaint();
            if (this.SelectedObjectChanged != null)
                this.SelectedObjectChanged(this, this._tracker.Object);
        }

        private void pb_MouseMove(object sender, MouseEventArgs e)
        {
            // Only left-button drags with a selection edit. A resize raises FileChanged on every
            // move event, while a drag raises it only when the bounds actually changed.
            if (e.Button == MouseButtons.Left && SelectedObject != null)
            {
                if (_tracker.IsResing())
                {
                    if (!_locked)
                    {
                        _tracker.ResizeTo(e.Location);
                        if (FileChanged != null)
                            FileChanged(this, EventArgs.Empty);
                    }
                }
                else if (!_locked)
                {
                    Rectangle origR = SelectedObject.RescaleBounds();
                    Rectangle r = SelectedObject.RescaleBounds();
                    r.X = e.X + _dX;
                    r.Y = e.Y + _dY;
                    SelectedObject.SetRescaledBounds(r);
                    if (origR != r && FileChanged != null)
                        FileChanged(this, EventArgs.Empty);
                }
                this.Repaint();
            }

            // When locked the default cursor is forced so the tracker's resize cursors do not
            // suggest editing is possible.
            if (!_locked)
                Cursor.Current = _tracker.CursorCheck(e.Location);
            else
                Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// A single flag, not a counter: one EndUpdate resumes painting even after several
        /// BeginUpdate calls.
        /// </summary>
        public void BeginUpdate()
        {
            _isUpdate = true;
        }

        public void EndUpdate()
        {
            _isUpdate = false;
            this.Repaint();
        }

        #region IDesignerXML Members

        /// <summary>
        /// Writes the data source query attributes (empty when none; ParamValue only when set),
        /// Locked, and one child per IDesignerXML object back to front. Because AddObject inserts
        /// at index 0, reloading [A,B,C] saved as C,B,A rebuilds [A,B,C].
        /// </summary>
        public XmlElement SaveToXml(XmlDocument doc)
        {
            XmlElement e = doc.CreateElement(this.GetType().FullName);
            if (_dataSource != null)
            {
                e.SetAttribute("SelectString", _dataSource.SelectString);
                e.SetAttribute("ParamName", _dataSource.ParamName);
                if (_dataSource.ParamValue != null)
                    e.SetAttribute("ParamValue", _dataSource.ParamValue.ToString());
            }
            else
            {
                e.SetAttribute("SelectString", string.Empty);
                e.SetAttribute("ParamName", string.Empty);
            }
            e.SetAttribute("Locked", this.Locked.ToString());
            for (int i = _objects.Count - 1; i >= 0; i--)
            {
                if (_objects[i] is IDesignerXML)
                    e.AppendChild(((_objects[i] as IDesignerXML).SaveToXml(doc)));
            }
            return e;
        }

        /// <summary>
        /// Plain text dump joined with CRLF; it dereferences _dataSource, so a data source must be
        /// set.
        /// </summary>
        public override string ToString()
        {
            string s = _dataSource.ConnectionString + "\r\n";
            s += _dataSource.SelectString + "\r\n";
            s += _dataSource.ParamName + "\r\n";
            if (_dataSource.ParamValue != null)
            s += _dataSource.ParamValue?.ToString() + "\r\n";
            for (int i = _objects.Count - 1; i >= 0; i--)
            {
                if (_objects[i] is IDesignerXML)
                    s += (_objects[i] as IDesignerXML).ToString() + "\r\n";
            }
            return s;
        }

		/// <summary>
		/// Appends to the current objects rather than replacing them. Missing query attributes
		/// clear the data source unless pasting. Errors are held until finally has reset
		/// pasteObject and ended the update, then rethrown.
		/// </summary>
		public void LoadFromXml(XmlNode xmlIn, string connectionString)
		{
			Exception innerException=null;
            try
            {
                this.BeginUpdate();
                XmlAttributeCollection atts = xmlIn.Attributes;
                if (atts["SelectString"] != null && atts["ParamName"] != null )
                {
                    string sel = atts["SelectString"].Value;
                    string par = atts["ParamName"].Value;
                    this.DataSource = new CardDesignerDataSource(connectionString, sel, par);
                }
                else
                {
                    if (!pasteObject)  
                       this.DataSource = null;
                }
                foreach (XmlNode child in xmlIn.ChildNodes)
                {
                    // Each child's element name must be a full type name in this assembly with a
                    // constructor taking an XmlNode; other children are skipped silently.
                    Type t = this.GetType().Assembly.GetType(child.Name);
                    if (t != null)
                    {
                        System.Reflection.ConstructorInfo constructor = t.GetConstructor(new Type[] { typeof(XmlNode) });
                        if (constructor != null)
                        {
                            object o = constructor.Invoke(new object[] { child });
                            if (o is IDesignerObject)
							{
								_lastInsertedObject = this.AddObject(o as IDesignerObject);
                            }
                        }
                    }

                }
                if (atts["Locked"] != null)
                {
                   // Parses the text written by bool.ToString in SaveToXml, i.e. True or False.
                   this.Locked = bool.Parse(atts["Locked"].Value);
                }
                // Data is fetched only for a normal load that carries a ParamValue; a paste never
                // queries.
                if (this.DataSource != null && !pasteObject)
                {
                    string param = null;
                    if (atts["ParamValue"] != null)
                    {
                        param = atts["ParamValue"].Value;
                        this.DataSource.GetData(param);
                    }
                }
            }
            catch( Exception exc)
            {
                innerException = exc;
            }
            finally
            {
                pasteObject = false;
                this.EndUpdate();
                this.Repaint();
            }
			if (innerException!=null)
				throw innerException;
 		}

        public void LoadFromXml(XmlNode xmlIn)
        {
            // Reuses the current data source's connection string, so a data source must already be
            // set.
            LoadFromXml(xmlIn, this._dataSource.ConnectionString);
        }

        #endregion

        /// <summary>
        /// Removes without checking Locked; the key handler and the menu's Opening handler do that
        /// check. Clearing the selection afterwards raises SelectedObjectChanged and repaints.
        /// </summary>
        public void RemoveSelectedObject()
        {
            if (this.SelectedObject != null)
            {
                _objects.Remove(SelectedObject);
                if (FileChanged != null)
                    FileChanged(this, EventArgs.Empty);
                this.SelectedObject = null;
            }
        }

        public void CopySelectedObjectToClipboard()
        {
            if (this.SelectedObject != null && this.SelectedObject is IDesignerXML)
            {
                XmlDocument doc = new XmlDocument();
                // Wraps the object in a root element plus an element named like this canvas type
                // with no attributes, the shape PasteObjectFromClipoard hands to LoadFromXml; the
                // missing query attributes make that load keep the current data source.
                doc.LoadXml("<?xml version=\"1.0\" encoding=\"unicode\"?><!-- APS Administrator Cards Designer --><CardDesigner></CardDesigner>");
                XmlElement el = doc.CreateElement(this.GetType().FullName);
                doc.DocumentElement.AppendChild(el);
                el.AppendChild((this.SelectedObject as IDesignerXML).SaveToXml(doc));
				// Stores the XML as text; false means the data does not stay on the clipboard
				// after the application exits.
				Clipboard.SetDataObject(doc.InnerXml, false);
            }
        }

        /// <summary>
        /// Non-text clipboard content is ignored. Any parse or load failure, including a missing
        /// first child, shows the warning instead of propagating.
        /// </summary>
        public void PasteObjectFromClipoard()
        {
            try
            {
                IDataObject iData = Clipboard.GetDataObject();

                // Determines whether the data is in a format you can use.
                if (iData.GetDataPresent(System.Windows.Forms.DataFormats.Text))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml((string)iData.GetData(System.Windows.Forms.DataFormats.Text));
                    pasteObject = true;
                    this.LoadFromXml(doc.DocumentElement.FirstChild, this._dataSource != null ? this._dataSource.ConnectionString : null);
                    // Selects the object added last by the load, so the pasted object becomes the
                    // selection.
                    this.SelectedObject = _lastInsertedObject;
                    if (FileChanged != null)
                        FileChanged(this, EventArgs.Empty);
                }
            }
			catch
			{
                System.Windows.Forms.MessageBox.Show(rsClipboardDataInvalid, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
        }


        #region Special sauce
        private void DesignerCanvas_Paint(object sender, PaintEventArgs e)
		{
			// Redraws the whole buffer on every paint message.
			this.Repaint();
		}

		#endregion

        private void contextMenuStrip1_Opening_1(object sender, CancelEventArgs e)
        {
            // Edit items need a selection and an unlocked canvas; paste only needs the canvas
            // unlocked.
            this.bringToFrontToolStripMenuItem.Enabled = this.SelectedObject != null && !_locked;
            this.sendToBackToolStripMenuItem.Enabled = this.bringToFrontToolStripMenuItem.Enabled;
            this.odstranitToolStripMenuItem.Enabled = this.bringToFrontToolStripMenuItem.Enabled;
            this.kopírovatToolStripMenuItem.Enabled = this.bringToFrontToolStripMenuItem.Enabled ;            
            this.vystřihnoutToolStripMenuItem.Enabled = this.bringToFrontToolStripMenuItem.Enabled;
            this.vložitToolStripMenuItem.Enabled = !_locked;
        }

        private void bringToFrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.SelectedObject != null && !_locked)
            {
                // Moving the object to index 0 makes it front-most: painted last and hit-tested
                // first.
                this._objects.Remove(this.SelectedObject);
                this._objects.Insert(0, this.SelectedObject);
                if (this.FileChanged != null)
                    this.FileChanged(this, EventArgs.Empty);
                this.Repaint();
            }
        }

        private void sendToBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.SelectedObject != null && !_locked)
            {
                this._objects.Remove(this.SelectedObject);
                // Appending puts the object at the back: painted first and hit-tested last.
                this._objects.Add(this.SelectedObject);
                if (this.FileChanged != null)
                    this.FileChanged(this, EventArgs.Empty);
                this.Repaint();
            }
        }

        private void odstranitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.RemoveSelectedObject();
        }

        private void DesignerCanvas_KeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers must equal Control exactly, so for example Ctrl+Shift+C is ignored.
            if (!_locked)
            {
                if (e.KeyCode == Keys.Delete)
                    this.RemoveSelectedObject();
                else if (e.Modifiers == Keys.Control)
                {
                    if (e.KeyCode == Keys.C)
                        this.CopySelectedObjectToClipboard();
                    else if (e.KeyCode == Keys.X)
                    {
                        // Copy must run before remove, because removal clears the selection the
                        // copy reads.
                        this.CopySelectedObjectToClipboard();
                        this.RemoveSelectedObject();
                    }
                    else if (e.KeyCode == Keys.V)
                        this.PasteObjectFromClipoard();
                }
            }
        }

        private void kopírovatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedObjectToClipboard();
        }

        private void vystřihnoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same order as the Ctrl+X key path: the XML is captured before the selection is
            // cleared.
            CopySelectedObjectToClipboard();
            RemoveSelectedObject();
        }

        private void vložitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteObjectFromClipoard();
        }  
    }
}

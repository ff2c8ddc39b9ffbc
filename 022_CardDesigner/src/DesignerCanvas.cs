/*
 * Hosts a card design surface and keeps the card's objects in one list, where index 0 is the
 * frontmost object. Each object is drawn, back to front, into an off-screen bitmap, and the
 * selection tracker is drawn over them. Mouse, keyboard and context-menu handlers select, drag,
 * resize, reorder, copy, cut, paste and delete objects, and most of these edits are refused while
 * the card is locked. Objects that implement the binding interface get their column list and
 * values from an attached data source. The card is saved to and loaded from XML, and the clipboard
 * reuses that format: the pasteObject flag tells LoadFromXml to keep the current data source.
 * BeginUpdate and EndUpdate turn off repainting during batch changes such as a load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml;
using System.Windows.Forms;
using System.Reflection;
using CardDesigner.Properties;


namespace CardDesigner {
    /// <summary>
    /// Canvas pro návrh karty
    /// </summary>
    public partial class DesignerCanvas : UserControl, IDesignerXML {
        /// <summary>
        /// Kolik pixelů se objekt posune při stisku klávesy
        /// </summary>
        static public int KeyMoveDistance = 1;  // (px)

        /// <summary>
        /// Signature of the selection event; sel is the newly selected object, or null when nothing
        /// is selected.
        /// </summary>
        public delegate void OnSelectedObjectChanged(object sender, IDesignerObject sel);
        #region Atributy

        // Šířka dokumentu
        private int _width = 338;

        // Výška dokumentu
        private int _height = 213;

        // Horní levý roh
        private Point _topLeft = new Point(0, 0);

        // Zoom
        private float _zoomScale = 1.0f;

        // Vložené objekty
        private DesignerObjectsList _objects = new DesignerObjectsList();

        // Nositel označení objektu
        private RectTracker _tracker = new RectTracker();
        #endregion

        #region Události

        /// <summary>
        /// Událost OnLockedChanged
        /// </summary>
        [Category("Designer Events"), Description("")]
        public event EventHandler LockedChanged;

        /// <summary>
        /// Událost OnSelectedObjectChanged
        /// </summary>
        [Category("Designer Events"), Description("")]
        public event OnSelectedObjectChanged SelectedObjectChanged;
        #endregion

        #region Vlastnosti
        // Proměnná pozamčení karty
        private bool _locked;
        /// <summary>
        /// Zamkne/odemkne kartu k editaci
        /// </summary>
        public bool Locked
        {
            get {return _locked;}
            set
            {
                // The event is raised on every assignment, even when the new value equals the old
                // one.
                _locked = value;
                if (LockedChanged != null)
                {
                    LockedChanged(this, System.EventArgs.Empty);
                }
            }
        }

        // Proměnná pro ukládání datového zdroje.
        CardDesignerDataSource _dataSource;
        /// <summary>
        /// Datový zdroj karty
        /// </summary>
        [Browsable(false)]
        public CardDesignerDataSource DataSource
        {
            get { return _dataSource; }
            set
            {
                // The handler is detached from the old source before the new one is attached, so a
                // replaced source no longer triggers repaints and a reassigned source is not
                // subscribed twice.
                if (_dataSource != null)
                {
                    _dataSource.DataChanged -= new EventHandler(_dataSource_DataChanged);
                }
                _dataSource = value;
                if (_dataSource != null)
                {
                    _dataSource.DataChanged += new EventHandler(_dataSource_DataChanged);
                }
            }
        }

        void _dataSource_DataChanged(object sender, EventArgs e)
        {
            // Pushes the data source's current columns to every object that can bind data, so that
            // their column choices match the new data.
            foreach (object des in _objects)
            {
                if (des is ICardDesignerBindingContainer)
                {
                    (des as ICardDesignerBindingContainer).SetColumns((sender as CardDesignerDataSource).Columns);


                    // Only the selected object is reported again, and only if it is a binding
                    // container, because its column-dependent properties may have changed.
                    if (des is IDesignerObject && des == (object)SelectedObject && SelectedObjectChanged != null) // aktualizuje property grid
                    {
                        SelectedObjectChanged(this, SelectedObject);

                    }

                }
            }
            Repaint();
        }

        /// <summary>
        /// Načtení dat dle konfigurace karty pro zadaný parametr
        /// </summary>
        /// <param name="param">Hodnota parametru dotazu</param>
        public void GetData(object param)
        {
            // Without a data source there is nothing to query, so the call fails instead of
            // silently doing nothing.
            if (_dataSource != null)
            {
                try
                {
                    _dataSource.GetData(param);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            else throw new Exception("No data source defined");
        }

        /// <summary>
        /// Šířka dokumentu
        /// </summary>
        [Description(""), Category("Designer Properties")]
        public int DocumentWidth
        {
            get { return _width; }
            // Reassigning ZoomScale to itself reruns its setter, which resizes the control to the
            // new document size and repaints.
            set { _width = value; ZoomScale = ZoomScale; }
        }

        /// <summary>
        /// Výška dokumentu
        /// </summary>
        [Description(""), Category("Designer Properties")]
        public int DocumentHeight
        {
            get { return _height; }
            set { _height = value; ZoomScale = ZoomScale; }
        }

        /// <summary>
        /// Škálovací koeficient
        /// </summary>
        [ReadOnly(false), Description(""), Category("Designer Properties")]
        public float ZoomScale
        {
            get { return _zoomScale; }
            set
            {
                // The control size follows the document size times the zoom: with a width of 338
                // and a zoom of 1.5 the control becomes (int)507.0 = 507 px wide, and fractions
                // are truncated.
                _zoomScale = value;
                this.Width = (int)(_width * _zoomScale);
                this.Height = (int)(_height * _zoomScale);
                // Every object also receives the new scale, so that its rescaled bounds, which are
                // used for hit testing and dragging, stay in screen pixels.
                foreach (IDesignerObject d in _objects)
                {
                    d.SetZoomScale(_zoomScale);
                }
                Repaint();
            }
        }
        /// <summary>
        /// Aktivní objekt
        /// </summary>
        [Browsable(false)]
        public IDesignerObject SelectedObject
        {
            get { return _tracker.Object; }
            set
            {
                // The tracker holds the selection; SelectedObject has no separate field.
                _tracker.Object = value;
                if (SelectedObjectChanged != null)
                {
                    SelectedObjectChanged(this, _tracker.Object);
                }
                Repaint();
            }
        }

        #endregion

        #region Konstruktor
        /// <summary>
        /// Konstruktor
        /// </summary>
        public DesignerCanvas()
        {
            InitializeComponent();
            // The back buffer starts at the client size set by InitializeComponent; Repaint
            // recreates it when the size changes.
            temp = new Bitmap(ClientRectangle.Width, ClientRectangle.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
        }

        #endregion

        #region Public metody

        /// <summary>
        /// Obnoví zobrazení
        /// </summary>
        public void Repaint()
        {
            // During BeginUpdate/EndUpdate nothing is drawn; EndUpdate calls Repaint once the flag
            // is cleared.
            if (!_isUpdate)
            {
                // A zoom or resize changes the client area, and the buffer must cover it exactly
                // before it is copied to the screen at (0,0).
                if (temp.Width != this.ClientRectangle.Width || temp.Height != this.ClientRectangle.Height)
                {
                    temp = new Bitmap(ClientRectangle.Width, ClientRectangle.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                }
                Graphics g = System.Drawing.Graphics.FromImage(temp);
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                g.FillRectangle(new SolidBrush(Color.White), ClientRectangle);
                // The list is walked from its end to index 0, so the front object (index 0) is
                // painted last and covers the others.
                for (int i = _objects.Count - 1; i > -1; i--)
                {
                    _objects[i].Paint(g);
                }
                // The tracker is drawn after all objects, so the selection frame and handles are
                // never hidden.
                _tracker.Paint(g);
                // The finished frame is copied to the screen in a single DrawImage call, which
                // avoids flicker from drawing each object directly.
                Graphics g2 = this.CreateGraphics();
                g2.DrawImage(temp, new Point(0, 0));
                g2.Dispose();
            }
        }

        /// <summary>
        /// Vykreslí obsah nástroje do zadané grafiky
        /// </summary>
        /// <param name="g">Grafika, do které se má kreslit</param>
        /// <param name="topLeft">Počátek (pozice levého horního rohu), odkud se má kreslit</param>
        public void Print(Graphics g, Point topLeft)
        {
            // Unlike Repaint, Print draws no white background and no tracker, and it passes the
            // offset to each object so the card can be placed anywhere on an external surface such
            // as a printer page.
            _topLeft = topLeft;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            for (int i = _objects.Count - 1; i > -1; i--)
            {
                _objects[i].Print(g, _topLeft);
            }

        }

        /// <summary>
        /// Přidá objekt do karty
        /// </summary>
        /// <param name="o">Objekt, který přidat</param>
        /// <returns>Přidaný objekt</returns>
        public IDesignerObject AddObject(IDesignerObject o)
        {
            // Inserting at index 0 makes the new object the frontmost one.
            _objects.Insert(0, o);
            o.VisiblePropertyChanged += new EventHandler(o_VisiblePropertyChanged);
            // The current zoom is applied at once, so an object added while zoomed is drawn at the
            // same scale as the rest.
            o.SetZoomScale(_zoomScale);

            if (o is ICardDesignerBindingContainer)
            {   
                // Columns are passed only if data has already been described; otherwise the object
                // gets them later through _dataSource_DataChanged.
                if (DataSource != null && DataSource.Columns != null)
                {
                    (o as ICardDesignerBindingContainer).SetColumns(DataSource.Columns);
                }
                (o as ICardDesignerBindingContainer).CardDesignerBindingObjectDataRequest += new OnCardDesignerBindigObjectDataRequest(DesignerCanvas_CardDesignerBindingObjectDataRequest);
            }

            Repaint();
            return o;
        }

        void DesignerCanvas_CardDesignerBindingObjectDataRequest(string bindingName, out object data)
        {
            // Values are looked up only when the column count matches the number of data values,
            // so an index i always addresses both arrays.
            if (_dataSource != null && _dataSource.Columns.Count == _dataSource.Data.Length)
            {                
                for (int i = 0; i < _dataSource.Columns.Count; i++)
                {
                    // Binding names match column names without regard to case: with columns "Name"
                    // and "City", a request for "city" returns Data[1].
                    if (String.Compare(bindingName, _dataSource.Columns[i].Name, true) == 0)
                    {
                        data = _dataSource.Data[i];
                        return;
                    }
                }
            }
            // This text is shown for an unknown binding name, a missing data source or a
            // mismatched data row.
            data = "<no data>";
        }

        /// <summary>
        /// Odstraní všechny objekty
        /// </summary>
        public void Clear()
        {
            // The selection is cleared first, so listeners stop showing an object that is about to
            // be removed.
            SelectedObject = null;
            _objects.Clear();
            Repaint();
        }
        #endregion

        private void o_VisiblePropertyChanged(object sender, EventArgs e)
        {
            Repaint();
        }

        #region Události k myši
        private void pb_MouseDown(object sender, MouseEventArgs e)
        {
            // A press on a tracker handle starts a resize; otherwise the press is a hit test that
            // changes the selection.
            if (_tracker.CanResize(e.Location))
            {
                if (!_locked)
                    _tracker.StartResize(e.Location);

            }
            else
            {
                // The test runs from index 0, so where objects overlap, the frontmost one under
                // the pointer is picked. If no object is hit, the selection ends as null; with an
                // empty list it stays as it was.
                for (int i = 0; i < _objects.Count; i++)
                {
                    Rectangle r = _objects[i].RescaleBounds();
                    if (r.Contains(e.Location))
                    {
                        // The offset from the pointer to the object's corner is stored for
                        // dragging: an object at X=100 pressed at X=110 gives _dX = -10.
                        _dX = r.X - e.X;
                        _dY = r.Y - e.Y;
                        SelectedObject = _objects[i];
                        break;
                    }
                    else
                        SelectedObject = null;
                }

            }
            Repaint();
        }

        private void pb_MouseUp(object sender, MouseEventArgs e)
        {
            // A resize in progress is finished at the release point.
            if (_tracker.IsResing() && !_locked)
            {
                _tracker.StopResize(e.Location);
            }
            Repaint();
            // The selection event is raised after every release, so listeners see bounds changed
            // by a drag or resize.
            if (SelectedObjectChanged != null)
            {
                SelectedObjectChanged(this, _tracker.Object);
            }
        }

        private void pb_MouseMove(object sender, MouseEventArgs e)
        {
            // Dragging needs the left button and a selection; plain hovering only updates the
            // cursor below.
            if (e.Button == MouseButtons.Left && SelectedObject != null)
            {
                if (_tracker.IsResing())
                {
                    if (!_locked)
                    {
                        _tracker.ResizeTo(e.Location);
                    }
                }
                else
                {
                    if (!_locked)
                    {
                        Rectangle r = SelectedObject.RescaleBounds();
                        // The stored offset keeps the grab point under the pointer: with _dX =
                        // -10, moving to X=150 puts the object at X=140.
                        r.X = e.X + _dX;
                        r.Y = e.Y + _dY;
                        SelectedObject.SetRescaledBounds(r); 
                    }
                }
                Repaint();
            }

            if (!_locked)
            {
                // The tracker chooses a resize cursor over its handles; a locked card always shows
                // the default cursor.
                Cursor.Current = _tracker.CursorCheck(e.Location);
            }
            else
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void DesignerCanvas_Paint(object sender, PaintEventArgs e)
        {
            // The whole control is redrawn through the back buffer rather than through e.Graphics.
            Repaint();
        }
        #endregion

        #region Handlery k rozbalovací nabídce
        private void contextMenuStrip1_Opening_1(object sender, CancelEventArgs e)
        {
            // Actions on an object need a selection and an unlocked card; paste needs only an
            // unlocked card.
            bringToFrontToolStripMenuItem.Enabled = (SelectedObject != null && !Locked);
            sendToBackToolStripMenuItem.Enabled = bringToFrontToolStripMenuItem.Enabled;
            odstranitToolStripMenuItem.Enabled = bringToFrontToolStripMenuItem.Enabled;
            kopírovatToolStripMenuItem.Enabled = bringToFrontToolStripMenuItem.Enabled;
            vystřihnoutToolStripMenuItem.Enabled = bringToFrontToolStripMenuItem.Enabled;
            vložitToolStripMenuItem.Enabled = !Locked;
        }

        private void bringToFrontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedObject != null && !_locked)
            {
                // Moving the object to index 0 makes it the front object, both for painting and
                // for hit testing.
                _objects.Remove(SelectedObject);
                _objects.Insert(0, SelectedObject);
                Repaint();
            }
        }

        private void sendToBackToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (SelectedObject != null && !_locked)
            {
                _objects.Remove(SelectedObject);
                // Appending puts the object at the back: it is painted first and hit-tested last.
                _objects.Add(SelectedObject);
                Repaint();
            }
        }

        #endregion

        #region Variables for Update

        // Proměnná pro příznak, že zrovna probíhá update:
        // Pokud je aktivní, komponenta se nepřekresluje.
        bool _isUpdate;

        // Příznak, že se právě vkládá objekt ze schránky
        private bool pasteObject;

        // Posun pro podporu pohybu objektem - X souřadnice
        private int _dX;
        // Posun pro podporu pohybu objektem - Y souřadnice
        private int _dY;

        // ukládání okamžitého výřezu pro dvojité bufferování
        private Bitmap temp;
        #endregion

        #region Implementation IDesignerXML

        /// <summary>
        /// Set by LoadFromXml to the last object it added, so a paste can select what it inserted.
        /// </summary>
        private IDesignerObject _lastInsertedObject;

        /// <summary>
        /// Save data to xml structure
        /// </summary>
        /// <param name="doc">Target document</param>
        /// <returns>Element with the card data</returns>
        public XmlElement SaveToXml(XmlDocument doc)
        {
            // The element is named after the canvas's full type name, so a saved card has the same
            // shape as the clipboard data that LoadFromXml reads.
            XmlElement el = doc.CreateElement(this.GetType().FullName);

            if (_dataSource != null)
            {
                el.SetAttribute("ConnectionString", _dataSource.ConnectionString);
                el.SetAttribute("SelectString", _dataSource.SelectString);
                el.SetAttribute("ParamName", _dataSource.ParamName);
                // ParamValue is written only when present; on load it triggers a data fetch.
                if (_dataSource.ParamValue != null)
                {
                    el.SetAttribute("ParamValue", _dataSource.ParamValue.ToString());
                }
            }
            else
            {
                el.SetAttribute("ConnectionString", String.Empty);
                el.SetAttribute("SelectString", String.Empty);
                el.SetAttribute("ParamName", String.Empty);
            }
            el.SetAttribute("Locked", this.Locked.ToString());
            // Objects are written back to front. Because AddObject inserts at index 0, loading
            // them in that order rebuilds the same stacking: saving [A,B,C] writes C,B,A, and
            // loading gives [C], then [B,C], then [A,B,C].
            for (int i = _objects.Count - 1; i >= 0; i--)
            {
                if (_objects[i] is IDesignerXML)
                {
                    el.AppendChild((_objects[i] as IDesignerXML).SaveToXml(doc));
                }
            }

            return el;
        }
        /// <summary>
        /// Set data from xml structure
        /// </summary>
        /// <param name="xmlIn">Node with the card data</param>
        public void LoadFromXml(XmlNode xmlIn)
        {
            // An error is held until the finally block has restored the paste flag and turned
            // repainting back on, and is then rethrown.
            Exception ex = null;
            try
            {
                BeginUpdate();
                XmlAttributeCollection at = xmlIn.Attributes;

                // A new data source is built only when all three attributes exist. Clipboard data
                // has none, so a paste falls to the else branch and keeps the current source.
                if (at["ConnectionString"] != null && at["SelectString"] != null && at["ParamName"] != null)
                {
                    string connstr, selstr, paramname;
                    connstr = at["ConnectionString"].Value;
                    selstr = at["SelectString"].Value;
                    paramname = at["ParamName"].Value;
                    DataSource = new CardDesignerDataSource(connstr, selstr, paramname);
                }
                else
                {
                    if (!pasteObject)
                        DataSource = null;
                }

                foreach (XmlNode node in xmlIn.ChildNodes)
                {
                    
                    // Each child element name is looked up as a type in this assembly, and that
                    // type is built through its constructor that takes an XmlNode. Unknown names,
                    // types without that constructor and objects that are not designer objects are
                    // skipped.
                    Type t = this.GetType().Assembly.GetType(node.Name);
                    if (t != null)
                    {
                        ConstructorInfo ci = t.GetConstructor(new Type[] { typeof(XmlNode) });
                        if (ci != null)
                        {
                            object obj = ci.Invoke(new object[] { node });
                            if (obj is IDesignerObject)
                            {
                                _lastInsertedObject = AddObject(obj as IDesignerObject);
                            }
                        }
                    }
                }

                if (at["Locked"] != null)
                {
                    // A missing Locked attribute, as in clipboard data, leaves the lock state
                    // unchanged.
                    Locked = bool.Parse(at["Locked"].Value);
                }
                // The query is run with the saved parameter only for a real load and only when a
                // ParamValue is stored.
                if (_dataSource != null && !pasteObject)
                {
                    string paramvalue = null;
                    if (at["ParamValue"] != null)
                    {
                        paramvalue = at["ParamValue"].Value;
                        DataSource.GetData(paramvalue);
                    }
                }
            }
            catch (Exception lex)
            {
                ex = lex;
            }
            finally
            {
                pasteObject = false;
                EndUpdate();
                Repaint();
            }
            if (ex != null) throw ex;
        }
        #endregion

        #region Metody pro řízení překreslování

        /// <summary>
        /// Deaktivuje komponentu - není možno komponentu překreslovat
        /// </summary>
        public void BeginUpdate()
        {
            _isUpdate = true;
        }
        
        /// <summary>
        /// Aktivuje komponentu - je možno komponentu překreslovat
        /// </summary>
        public void EndUpdate()
        {
            // The flag is cleared before Repaint, because Repaint draws nothing while it is set.
            _isUpdate = false;
            Repaint();
        }
        
        #endregion

        #region Implementation Copy 
        /// <summary>
        /// Odstraní vybraný objekt
        /// </summary>
        public void RemoveSelectedObject()
        {
            if (SelectedObject != null)
            {
                // Clearing the selection raises the selection event and repaints, so no separate
                // Repaint is needed.
                _objects.Remove(SelectedObject);
                SelectedObject = null;
            }
        }
        /// <summary>
        /// Zkopíruje vybraný objekt do clipboardu
        /// </summary>
        public void CopySelectedObjectToClipboard()
        {
            if (SelectedObject != null && SelectedObject is IDesignerXML)
            {
                XmlDocument xdoc = new XmlDocument();
                // The clipboard text has a CardDesigner root and, inside it, a canvas-typed
                // element without attributes that holds the one object; paste reads that inner
                // element back as a card.
                xdoc.LoadXml(@"<?xml version=""1.0"" encoding=""unicode""?><!-- APS 400 Cards Designer --><CardDesigner></CardDesigner>");
                XmlElement el = xdoc.CreateElement(this.GetType().FullName);
                xdoc.DocumentElement.AppendChild(el);
                el.AppendChild((SelectedObject as IDesignerXML).SaveToXml(xdoc));
                // Passing false means the text is not kept on the clipboard after the application
                // exits.
                Clipboard.SetDataObject(xdoc.InnerXml, false);
            }
        }
        /// <summary>
        /// Vloží objekt z clipboardu
        /// </summary>
        public void PasteObjectFromClipoard()
        {
            try
            {
                IDataObject iData = Clipboard.GetDataObject();
                if (iData.GetDataPresent(DataFormats.Text))
                {
                    XmlDocument xdoc = new XmlDocument();
                    // Without a resolver, loading the pasted text does not fetch any external
                    // resources it refers to.
                    xdoc.XmlResolver = null;
                    xdoc.LoadXml((string)iData.GetData(DataFormats.Text));
                    // The flag must be set before LoadFromXml so that the load keeps the current
                    // data source and does not query it; LoadFromXml clears the flag again.
                    pasteObject = true;
                    LoadFromXml(xdoc.DocumentElement.FirstChild);
                    // The object inserted by the paste becomes the selection.
                    SelectedObject = _lastInsertedObject;
                }
            }
            catch
            {
                // Any failure, such as non-XML text or text that loads no object, ends with this
                // message.
                MessageBox.Show("Schránka neobsahuje data vhodná pro vložení.", "Upozornění", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void odstranitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RemoveSelectedObject();
        }

        private void DesignerCanvas_KeyDown(object sender, KeyEventArgs e)
        {
                // While the card is locked, these shortcuts do nothing.
                if (!_locked)
                {
                    if (e.KeyCode == Keys.Delete)
                    {
                        RemoveSelectedObject();
                    }
                    else if (e.Modifiers == Keys.Control)
                    {
                        if (e.KeyCode == Keys.C)
                        {
                            CopySelectedObjectToClipboard();
                        }
                        else if (e.KeyCode == Keys.X)
                        {
                            // Cut is copy followed by delete, in that order, so the object is
                            // saved before it is removed.
                            CopySelectedObjectToClipboard();
                            RemoveSelectedObject();
                        }
                        else if (e.KeyCode == Keys.V)
                        {
                            PasteObjectFromClipoard();
                        }
                    }
                }
        }

        private void kopírovatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedObjectToClipboard();
        }

        private void vystřihnoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same sequence as the Ctrl+X shortcut: the object is copied first and then removed.
            CopySelectedObjectToClipboard();
            RemoveSelectedObject();
        }

        private void vložitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteObjectFromClipoard();
        }
        #endregion
    }
}

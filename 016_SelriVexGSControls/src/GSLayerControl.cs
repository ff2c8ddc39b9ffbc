namespace SelriVex.GS.Controls
{
    using VallaFen.Core;
    using SelriVex.GS.Database;
        using System;
        using System.Collections.Generic;
        using System.ComponentModel;
        using System.Data;
        using System.Diagnostics;
        using System.Drawing;
        using System.Windows.Forms;
        using RALLARIO.Winform.Translations;

        /// <summary>
        /// Layer control
        /// </summary>
        /// <seealso cref="System.Windows.Forms.UserControl" />
        /// <seealso cref="TF.Winform.Translations.ITranslatable" />
        public class GSLayerControl : UserControl, ITranslatable
    {
        /// <summary>
        /// These fields are marked Translatable and are not readonly, so translated text can
        /// replace them. Each {0} takes the symbol's display name, user function name or map name.
        /// </summary>
        [Translatable]
        private static string rsReallyOpenDoor = "Do you really want to open the door \"{0}\"?";

        [Translatable]
        private static string rsReallyActivateUserEvent = "Do you really want to activate the user function \"{0}\"?";

        [Translatable]
        private static string rsReallyDeleteSymbol = "Do you really want to delete symbol \"{0}\"?";

        [Translatable]
        private static string rsActivateUserFunction = "Activate user function \"{0}\"";

        [Translatable]
        private static string rsTargetCoordinatesOutOfBounds = "Target coordinates out of bounds.";

        [Translatable]
        private static string rsNotLicensed = "Not licensed";

        [Translatable]
        private static string rsOffline = "Offline";

        [Translatable]
        private static string rsConfirmationRequired = "Confirmation required";

        [Translatable]
        private static string rsOpenLayer = "Open layer \"{0}\"";

        /// <summary>
        /// The strip
        /// </summary>
        private GSLayerStrip _strip;

        /// <summary>
        /// The control is moved, when it is set
        /// </summary>
        private GSControlMoveData _moveData;

        /// <summary>
        /// The design mode flag
        /// </summary>
        private bool _design;

        /// <summary>
        /// The start point when the background is dragged for scrolling
        /// </summary>
        private Point _StartPoint;

        /// <summary>
        /// Gets the strip.
        /// </summary>
        /// <value>The strip.</value>
        public GSLayerStrip Strip
        {
            get { return _strip; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to activate design mode.
        /// </summary>
        /// <value><c>true</c> for design mode; otherwise, <c>false</c>.</value>
        public bool Design
        {
            get
            {
                return _design;
            }

            set
            {
                _design = value;
                if (_design)
                {
                    // In design mode every symbol can be dragged or edited, so all of them show
                    // the hand.
                    foreach (Control c in panelBackground.Controls)
                    {
                        c.Cursor = Cursors.Hand;
                    }
                }
                else
                {
                    foreach (Control c in panelBackground.Controls)
                    {
                        IGSControl control = (IGSControl)c;
                        // Hand marks symbols with a door function or any positive event code.
                        // MouseEnter narrows this again for each user.
                        if (control.MiniPlusOpenDoorEnabled || control.EventCode > 0)
                        {
                            c.Cursor = Cursors.Hand;
                        }
                        else
                        {
                            c.Cursor = Cursors.Default;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the symbols.
        /// </summary>
        /// <value>The symbols.</value>
        public Control.ControlCollection Symbols
        {
            get { return panelBackground.Controls; }
        }

        /// <summary>
        /// Occurs when Open layer is requested
        /// </summary>
        public event OpenLayerEventHandler OpenLayerRequested;

        /// <summary>
        /// Occurs when one or moreControls where added or removed.
        /// </summary>
        public event EventHandler ControlsChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="GSLayerControl"/> class.
        /// </summary>
        /// <param name="strip">The strip.</param>
        public GSLayerControl(GSLayerStrip strip)
            : this()
        {
            _strip = strip;
            this.Top = 0;
            this.Left = 0;
            // This sets whatever image the layer has now. The event below updates it when the
            // layer's bitmap is loaded later.
            this.SetBackgroundImage(strip.Layer);
            strip.Layer.BackgroundBitmapLoaded += Layer_BackgroundBitmapLoaded;
        }

        /// <summary>
        /// Handles the BackgroundBitmapLoaded event of the Layer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Layer_BackgroundBitmapLoaded(object sender, EventArgs e)
        {
            // The sender must be the GSLayer that raised the event.
            this.SetBackgroundImage((GSLayer)sender);
        }

        /// <summary>
        /// Sets the background image.
        /// </summary>
        /// <param name="layer">The layer.</param>
        private void SetBackgroundImage(GSLayer layer)
        {
            if (layer.BackgroundImage != null)
            {
                panelBackground.Width = layer.BackgroundImage.Width;
                panelBackground.Height = layer.BackgroundImage.Height;
                // The panel is sized to the bitmap, so scrolling covers the whole plan. The panel
                // gets its own copy of the image.
                panelBackground.BackgroundImage = layer.BackgroundImage.Clone() as Bitmap;
            }
            else
            {
                panelBackground.BackgroundImage = null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GSLayerControl"/> class which calls 
        /// <see cref="InitializeComponent"/> and initializes the object.
        /// </summary>
        public GSLayerControl()
        {
            // Strings are loaded after the components exist, and again on every language change.
            this.InitializeComponent();

            TranslationManager.Manager.ActiveLanguageChanged += Manager_ActiveLanguageChanged;

            this.LoadStrings();
        }

        /// <summary>
        /// Handles the ActiveLanguageChanged event of the Manager control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Manager_ActiveLanguageChanged(object sender, EventArgs e)
        {
            this.LoadStrings();
        }

        /// <summary>
        /// Gets names.
        /// </summary>
        /// <returns>
        /// The name collection.
        /// </returns>
        public System.Collections.Specialized.NameValueCollection GetNames()
        {
            var dict = TranslationManager.GetNames(this);
            // This item's text is set at runtime in the Opening handler for each symbol, so it is
            // kept out of the translated names.
            dict.Remove(this.activateUserFunctionToolStripMenuItem.Name);
            return dict;
        }

        /// <summary>
        /// Load the relevant Strings for the current language.
        /// </summary>
        public void LoadStrings()
        {
            TranslationManager.LoadStrings(this, this);
        }

        /// <summary>
        /// Handles the VisibleChanged event of the GSLayerControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void GSLayerControl_VisibleChanged(object sender, EventArgs e)
        {
            // _strip is null when the parameterless constructor was used, and visibility changes
            // are then ignored.
            if (_strip != null)
            {
                // The strip's Active flag follows visibility. A layer that is shown again is
                // redrawn with its symbols.
                _strip.Active = this.Visible;
                if (this.Visible)
                {
                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// Forces the <see cref="T:System.Windows.Forms.Control" /> to invalidate its client area and immediately redraw itself and any child controls.
        /// </summary>
        public override void Refresh()
        {
            // This needs a strip. With the parameterless constructor, _strip is null here.
            Debug.WriteLine(_strip.Layer.Name + " - Refresh");
            // Every child of the panel must implement IGSControl, because the cast in foreach
            // throws otherwise.
            foreach (IGSControl control in Symbols)
            {
                control.Refresh();
            }

            base.Refresh();
        }

        /// <summary>
        /// Handles the DragOver event of the panelBackground control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void panelBackground_DragOver(object sender, DragEventArgs e)
        {
            List<IGSControl> controls = null;
            if (e.Data.GetDataPresent(typeof(List<IGSControl>)))
            {
                controls = e.Data.GetData(typeof(List<IGSControl>)) as List<IGSControl>;
            }

            if (controls != null)
            {
                // A list of symbols is accepted as a copy. Anything else is refused.
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Handles the DragDrop event of the panelBackground control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DragEventArgs"/> instance containing the event data.</param>
        private void panelBackground_DragDrop(object sender, DragEventArgs e)
        {
            List<IGSControl> controls = null;
            if (e.Data.GetDataPresent(typeof(List<IGSControl>)))
            {
                controls = e.Data.GetData(typeof(List<IGSControl>)) as List<IGSControl>;
            }

            if (controls != null)
            {
                // Only a drop of exactly one symbol is placed. Empty or multi-symbol lists are
                // ignored.
                if (controls.Count == 1)
                {
                    IGSControl control = controls[0];
                    // DragEventArgs carries screen coordinates. The symbol's top-left corner lands
                    // at the cursor.
                    Point cursorPosition = panelBackground.PointToClient(new Point(e.X, e.Y));
                    control.Left = cursorPosition.X;
                    control.Top = cursorPosition.Y;
                    // Adding the symbol fires ControlAdded, which hooks the mouse handlers, reads
                    // the license state and adds the symbol to the layer's list. If the save below
                    // fails, the symbol still stays on the panel and in that list.
                    panelBackground.Controls.Add(control as Control);
                    control.Id_Layer = _strip.Layer.Id;
                    try
                    {
                        // The wait cursor is shown only during the save. The finally block
                        // restores the default cursor even on error.
                        Cursor.Current = Cursors.WaitCursor;
                        _strip.Database.Save(control);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }

                    control.Refresh();
                }
            }
        }

        /// <summary>
        /// Handles the ControlAdded event of the panelBackground control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ControlEventArgs"/> instance containing the event data.</param>
        private void panelBackground_ControlAdded(object sender, ControlEventArgs e)
        {
            e.Control.MouseDown += Control_MouseDown;
            e.Control.MouseMove += Control_MouseMove;
            e.Control.MouseUp += Control_MouseUp;
            e.Control.DoubleClick += Control_DoubleClick;
            e.Control.Click += Control_Click;
            e.Control.MouseClick += Control_MouseClick;
            e.Control.KeyDown += Control_KeyDown;
            e.Control.MouseEnter += Control_MouseEnter;

            ((IGSControl)e.Control).Licensed = _strip.Database.GetLicensed((int)((IGSControl)e.Control).SystemId, (int)((IGSControl)e.Control).HwAddress);

            if (_design)
            {
                e.Control.Cursor = Cursors.Hand;
            }
            else if (((IGSControl)e.Control).MiniPlusOpenDoorEnabled || ((IGSControl)e.Control).EventCode > 0)
            {
                e.Control.Cursor = Cursors.Hand;
            }
            else
            {
                e.Control.Cursor = Cursors.Default;
            }

            e.Control.ContextMenuStrip = contextMenuStripSymbol;

            // This check keeps the layer's list free of duplicates when a symbol that is already
            // listed is added to the panel.
            if (!Strip.Layer.Symbols.Contains((IGSControl)e.Control))
            {
                Strip.Layer.Symbols.Add((IGSControl)e.Control);
            }

            if (ControlsChanged != null)
            {
                ControlsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles the KeyDown event of the Control control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Handles the ControlRemoved event of the panelBackground control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ControlEventArgs"/> instance containing the event data.</param>
        private void panelBackground_ControlRemoved(object sender, ControlEventArgs e)
        {
            // These mirror the subscriptions in ControlAdded, so a removed symbol no longer calls
            // into this layer.
            e.Control.MouseDown -= Control_MouseDown;
            e.Control.MouseMove -= Control_MouseMove;
            e.Control.MouseUp -= Control_MouseUp;
            e.Control.DoubleClick -= Control_DoubleClick;
            e.Control.Click -= Control_Click;
            e.Control.MouseClick -= Control_MouseClick;
            e.Control.KeyDown -= Control_KeyDown;
            e.Control.MouseEnter -= Control_MouseEnter;

            if (Strip.Layer.Symbols.Contains((IGSControl)e.Control))
            {
                Strip.Layer.Symbols.Remove((IGSControl)e.Control);
            }

            if (ControlsChanged != null)
            {
                ControlsChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Handles the MouseEnter event of the Control control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Control_MouseEnter(object sender, EventArgs e)
        {
            IGSControl control = sender as IGSControl;

            if (_design)
            {
                (sender as Control).Cursor = Cursors.Hand;
                return;
            }

            // In operation mode the cursor shows whether a click does anything for the logged-in
            // user: Hand for an allowed action or a sub-map, No otherwise.
            switch (control.OnClickFunction)
            {
                case OnClickFunction.Activate400UserEventOrMiniPlusOpenDoor:
                    // Only event codes 1 to 64 count as user functions here. The same range is
                    // tested in Execute and in the context menu, so change them together.
                    if (control.MiniPlusOpenDoorEnabled || (control.EventCode > 0 && control.EventCode < 65))
                    {
                        if (_strip.LoggedInGuard.IsEventActivator)
                        {
                            (sender as Control).Cursor = Cursors.Hand;
                            return;
                        }
                    }

                    (sender as Control).Cursor = Cursors.No;
                    break;

                case OnClickFunction.OpenLayer:
                    (sender as Control).Cursor = Cursors.Hand;
                    break;

                default:
                    (sender as Control).Cursor = Cursors.No;
                    break;
            }
        }

        /// <summary>
        /// Executes the behavior of the passed control and onClickFunction.
        /// </summary>
        /// <param name="control">The control.</param>
        private void Execute(IGSControl control)
        {
            // The checks run in this order: permission, license, connection, then the click
            // function. A user without the activator right gets no message.
            if (!_strip.LoggedInGuard.IsEventActivator)
            {
                return;
            }

            // Wenn Control nicht Licensed ist
            if (!control.Licensed)
            {
                MessageBox.Show(rsNotLicensed, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Wenn CConnector offline ist
            if (!control.Online)
            {
                MessageBox.Show(rsOffline, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            switch (control.OnClickFunction)
            {
                // Benutzerfunktion aktivieren
                case OnClickFunction.Activate400UserEventOrMiniPlusOpenDoor:
                    // Wenn kompattibler MiniPlus öffnen
                    if (control.MiniPlusOpenDoorEnabled)
                    {
                        if (_strip.LoggedInGuard.IsEventActivator)
                        {
                            bool doExecute = true;
                            // Without a required confirmation the action runs at once.
                            if (control.ConfirmationRequired)
                            {
                                if (control.ConfirmationNoteRequired)
                                {
                                    // The note entered in this dialog is the text that gets
                                    // archived.
                                    ConfirmDialog.ConfirmDialogResult result = ConfirmDialog.ShowDialog(string.Format(rsReallyOpenDoor, control.DisplayName), rsConfirmationRequired);

                                    if (result.Result == DialogResult.Yes)
                                    {
                                        doExecute = true;
                                        // The note is archived before the door opens. This call
                                        // has no handler of its own, so if it throws, the
                                        // exception leaves Execute and the door is not opened.
                                        _strip.Database.InsertArchiv3(_strip.LoggedInGuard.Id, (int)control.SystemId, 251, (int)control.HwAddress, string.Empty, 0, result.Note);
                                    }
                                    else
                                    {
                                        doExecute = false;
                                    }
                                }
                                else
                                {
                                    doExecute = MessageBox.Show(string.Format(rsReallyOpenDoor, control.DisplayName), DiaText.CONFIRMATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                                }
                            }

                            if (doExecute)
                            {
                                // HwAddress is one-based and NetworkReaders is zero-based, so
                                // address 3 opens the reader at index 2. HwAddress must be at
                                // least 1 and no greater than the number of readers.
                                control.Connector.NetworkReaders[control.HwAddress - 1].MiniPlusOpenDoor();
                            }
                        }
                    }

                    // Wenn Benutzermerkmalbefehl
                    else if (control.EventCode > 0 && control.EventCode < 65)
                    {
                        if (_strip.LoggedInGuard.IsEventActivator)
                        {
                            bool doExecute = true;
                            if (control.ConfirmationRequired)
                            {
                                if (control.ConfirmationNoteRequired)
                                {
                                    ConfirmDialog.ConfirmDialogResult result = ConfirmDialog.ShowDialog(string.Format(rsReallyActivateUserEvent, control.UserEventName), rsConfirmationRequired);

                                    if (result.Result == DialogResult.Yes)
                                    {
                                        doExecute = true;
                                        try
                                        {
                                            // A failed archive write is reported, but doExecute
                                            // stays true, so the user function still runs.
                                            _strip.Database.InsertArchiv3(_strip.LoggedInGuard.Id, (int)control.SystemId, 251, (int)control.EventCode, string.Empty, 0, result.Note);
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                    }
                                    else
                                    {
                                        doExecute = false;
                                    }
                                }
                                else
                                {
                                    doExecute = MessageBox.Show(string.Format(rsReallyActivateUserEvent, control.UserEventName), DiaText.CONFIRMATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                                }
                            }

                            if (doExecute)
                            {
                                control.Connector.SystemController.Execute(control.EventCode);
                            }
                        }
                    }

                    break;

                // Submap öffnen
                case OnClickFunction.OpenLayer:
                    // Opening a sub-map asks for no confirmation, but it still needs the activator
                    // right, a license and an online connection.
                    this.OnOpenLayer(control.Id_LayerOpen);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the MouseClick event of the Control control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
        private void Control_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a left click executes, and only outside design mode. The right button opens the
            // context menu.
            if (!Design)
            {
                if (e.Button == MouseButtons.Left)
                {
                    this.Execute((IGSControl)sender);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the Control control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Control_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles the DoubleClick event of the Control control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Control_DoubleClick(object sender, EventArgs e)
        {
            if (_design)
            {
                IGSControl control = (IGSControl)sender;
                if (EditSymbolDlg.Edit(control, _strip.Database))
                {
                    control.Refresh();
                }
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the Control control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void Control_MouseDown(object sender, MouseEventArgs e)
        {
            if (_design && e.Button == MouseButtons.Left)
            {
                // This holds the symbol and the grab point inside it. A non-null value means a
                // drag is in progress until MouseUp.
                _moveData = new GSControlMoveData(sender as Control, e.Location);
                Cursor.Current = Cursors.Hand;
            }
        }

        /// <summary>
        /// Handles the MouseMove event of the Control control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void Control_MouseMove(object sender, MouseEventArgs e)
        {
            if (_moveData != null)
            {
                // e.Location is relative to the symbol, so it is converted through screen
                // coordinates into a point on the background panel.
                Point cursorp = ((Control)sender).PointToScreen(e.Location);
                cursorp = panelBackground.PointToClient(new Point(cursorp.X, cursorp.Y));

                _moveData.Control.Location = _moveData.GetLocation(cursorp);
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the Control control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void Control_MouseUp(object sender, MouseEventArgs e)
        {
            if (_moveData != null)
            {
                Point cursorp = ((Control)sender).PointToScreen(e.Location);
                cursorp = panelBackground.PointToClient(new Point(cursorp.X, cursorp.Y));
                // The bounds are inclusive at both ends: on a 402-pixel-wide panel, X from 0 to
                // 402 is accepted. Outside them the symbol goes back to the position stored in the
                // database instead of being saved.
                if (cursorp.X <= panelBackground.Width && cursorp.Y <= panelBackground.Height && cursorp.X >= 0 && cursorp.Y >= 0)
                {
                    _moveData.Control.Location = _moveData.GetLocation(cursorp);
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        _strip.Database.Save(_moveData.Control as IGSControl);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        // This is cleared in finally even when the save fails, so later mouse
                        // moves no longer drag the symbol.
                        _moveData = null;
                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                {
                    MessageBox.Show(rsTargetCoordinatesOutOfBounds, DiaText.WARNING, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        IGSControl s = _strip.Database.GetSymbol((_moveData.Control as IGSControl).Id);
                        if (s != null)
                        {
                            // If the symbol is not found in the database, it stays where it was
                            // dropped.
                            _moveData.Control.Location = new Point(s.Left, s.Top);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        _moveData = null;
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Opening event of the contextMenuStripSymbol control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CancelEventArgs"/> instance containing the event data.</param>
        private void contextMenuStripSymbol_Opening(object sender, CancelEventArgs e)
        {
            // The editing items and separators appear only in design mode. toolStripMenuItem1 is
            // set again below for each click function.
            propertiesToolStripMenuItem.Visible = _design;
            deleteToolStripMenuItem.Visible = _design;
            copyPropertiesToolStripMenuItem.Visible = _design;
            pastePropertiesToolStripMenuItem.Visible = _design;
            toolStripMenuItem1.Visible = _design;
            toolStripMenuItem2.Visible = _design;

            ContextMenuStrip strip = (sender as ContextMenuStrip);

            IGSControl control = (IGSControl)strip.SourceControl;
            switch (control.OnClickFunction)
            {
                case OnClickFunction.Activate400UserEventOrMiniPlusOpenDoor:
                    if (control.MiniPlusOpenDoorEnabled)
                    {
                        this.activateUserFunctionToolStripMenuItem.Enabled = false;
                        this.activateUserFunctionToolStripMenuItem.Visible = false;
                        this.openDoorToolStripMenuItem.Visible = true;
                        this.openDoorToolStripMenuItem.Enabled = this._strip.LoggedInGuard.IsEventActivator;
                        this.toolStripMenuItem1.Visible = _design;
                    }
                    else if (control.EventCode > 0 && control.EventCode < 65)
                    {
                        this.activateUserFunctionToolStripMenuItem.Text = string.Format(rsActivateUserFunction, control.UserEventName);
                        this.activateUserFunctionToolStripMenuItem.Visible = true;
                        this.activateUserFunctionToolStripMenuItem.Enabled = this._strip.LoggedInGuard.IsEventActivator;
                        this.openDoorToolStripMenuItem.Visible = false;
                        this.openDoorToolStripMenuItem.Enabled = false;
                        this.toolStripMenuItem1.Visible = _design;
                    }
                    else
                    {
                        this.activateUserFunctionToolStripMenuItem.Visible = false;
                        this.activateUserFunctionToolStripMenuItem.Visible = false;
                        this.openDoorToolStripMenuItem.Visible = false;
                        this.openDoorToolStripMenuItem.Enabled = false;
                        this.toolStripMenuItem1.Visible = false;
                    }

                    break;

                case OnClickFunction.OpenLayer:
                    this.activateUserFunctionToolStripMenuItem.Text = string.Format(rsOpenLayer, control.MapName);
                    this.activateUserFunctionToolStripMenuItem.Visible = true;
                    this.activateUserFunctionToolStripMenuItem.Enabled = this._strip.LoggedInGuard.IsEventActivator;
                    this.openDoorToolStripMenuItem.Visible = false;
                    this.openDoorToolStripMenuItem.Enabled = false;
                    this.toolStripMenuItem1.Visible = _design;
                    break;

                case OnClickFunction.None:
                    this.activateUserFunctionToolStripMenuItem.Text = string.Empty;
                    this.activateUserFunctionToolStripMenuItem.Visible = false;
                    this.activateUserFunctionToolStripMenuItem.Enabled = false;
                    this.openDoorToolStripMenuItem.Visible = false;
                    this.openDoorToolStripMenuItem.Enabled = false;
                    this.toolStripMenuItem1.Visible = _design;
                    break;

                default:
                    break;
            }

            // Only register and button symbols carry a Setting that can be copied as appearance.
            copyPropertiesToolStripMenuItem.Enabled = control is GSRegisterControl || control is GSButtonControl;

            if (copyPropertiesToolStripMenuItem.Enabled && Clipboard.ContainsText())
            {
                try
                {
                    // Parsing into a throwaway control is the validity test. Paste is enabled only
                    // if the clipboard text can be assigned to Setting without throwing.
                    GSRegisterControl test = new GSRegisterControl();
                    test.Setting = Clipboard.GetText();
                    pastePropertiesToolStripMenuItem.Enabled = true;
                }
                catch
                {
                    pastePropertiesToolStripMenuItem.Enabled = false;
                }
            }
            else
            {
                pastePropertiesToolStripMenuItem.Enabled = false;
            }

            if (!_design)
            {
                // In operation mode the menu opens only for a door or for a user function with a
                // code from 1 to 64. For any other symbol, opening the menu is cancelled.
                if (!(control.EventCode > 0 && control.EventCode < 65) && !control.MiniPlusOpenDoorEnabled)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the activateUserFunctionToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void activateUserFunctionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // SourceControl is the symbol on which the menu was opened.
            IGSControl control = (IGSControl)((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl;
            this.Execute(control);
        }

        /// <summary>
        /// Handles the Click event of the openDoorToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void openDoorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IGSControl control = (IGSControl)((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl;
            this.Execute(control);
        }

        /// <summary>
        /// Handles the Click event of the propertiesToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This goes through the double-click handler, so it does nothing outside design mode.
            this.Control_DoubleClick(((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl, EventArgs.Empty);
        }

        /// <summary>
        /// Handles the Click event of the deleteToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IGSControl control = (IGSControl)((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl;
            if (MessageBox.Show(string.Format(rsReallyDeleteSymbol, control.DisplayName), DiaText.QUESTION, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The database row is deleted first. If that throws, Remove is skipped and the
                    // symbol stays on the panel.
                    _strip.Database.Delete(control);
                    // Removing the symbol fires ControlRemoved, which unhooks the handlers and
                    // takes the symbol out of the layer's symbol list.
                    panelBackground.Controls.Remove(control as Control);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the panelBackground control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void panelBackground_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // This is the starting point of a background drag, in panel coordinates.
                _StartPoint = e.Location;
                this.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Handles the MouseMove event of the panelBackground control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void panelBackground_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point tmp = new Point(e.Location.X - _StartPoint.X, e.Location.Y - _StartPoint.Y);
                // AutoScrollPosition reads back as negative offsets but is set with positive ones,
                // hence the negation. Scrolled 100 pixels right, the getter gives -100; a drag of
                // 20 pixels to the right then sets 100 - 20 = 80, so the plan follows the hand.
                this.AutoScrollPosition = new Point(-this.AutoScrollPosition.X - tmp.X, -this.AutoScrollPosition.Y - tmp.Y);
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the panelBackground control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void panelBackground_MouseUp(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Finds the controls referring to the network reader.
        /// </summary>
        /// <param name="systemId">The system identifier.</param>
        /// <param name="moduleId">The module identifier.</param>
        /// <returns></returns>
        public List<IGSControl> FindIGCControls(int systemId, int moduleId)
        {
            List<IGSControl> controls = new List<IGSControl>();
            foreach (IGSControl control in this.Symbols)
            {
                // The module id is matched against HwAddress.
                if (control.SystemId == systemId && control.HwAddress == moduleId)
                {
                    controls.Add(control);
                }
            }

            return controls;
        }

        /// <summary>
        /// Scrolls to the given control
        /// </summary>
        /// <param name="control">The control.</param>
        public void EnsureVisible(IGSControl control)
        {
            // Only symbols on this layer are scrolled to. Others are ignored.
            if (this.Symbols.Contains((Control)control))
            {
                this.ScrollControlIntoView((Control)control);
            }
        }

        /// <summary>
        /// Handles the Click event of the copyPropertiesToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void copyPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            IGSControl control = (IGSControl)((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl;

            if (control is GSRegisterControl)
            {
                GSRegisterControl gsControl = (GSRegisterControl)control;
                try
                {
                    Clipboard.SetText(gsControl.Setting);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            if (control is GSButtonControl)
            {
                GSButtonControl gsControl = (GSButtonControl)control;
                try
                {
                    Clipboard.SetText(gsControl.Setting);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the pastePropertiesToolStripMenuItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void pastePropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Operating Condition
            if (Clipboard.ContainsText())
            {
                IGSControl control = (IGSControl)((sender as ToolStripMenuItem).Owner as ContextMenuStrip).SourceControl;

                if (control is GSRegisterControl)
                {
                    GSRegisterControl gsControl = (GSRegisterControl)control;
                    try
                    {
                        // The clipboard text is parsed into a scratch control first, so invalid
                        // text throws before the target symbol is changed.
                        GSRegisterControl cb = new GSRegisterControl();
                        cb.Setting = Clipboard.GetText();
                        // Assigning Setting may change Index. The symbol's own Index is restored,
                        // so only the appearance is taken over.
                        byte tmp = gsControl.Index;
                        gsControl.Setting = cb.Setting;
                        gsControl.Index = tmp;
                        gsControl.Refresh();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

                if (control is GSButtonControl)
                {
                    GSButtonControl gsControl = (GSButtonControl)control;
                    try
                    {
                        GSButtonControl cb = new GSButtonControl();
                        cb.Setting = Clipboard.GetText();
                        gsControl.Setting = cb.Setting;
                        gsControl.Refresh();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, DiaText.ERROR, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Called when [open layer].
        /// </summary>
        /// <param name="idLayer">The identifier layer.</param>
        public void OnOpenLayer(int idLayer)
        {
            // Nothing happens when no handler is attached. Execute passes the clicked symbol's
            // Id_LayerOpen.
            if (OpenLayerRequested != null)
            {
                OpenLayerRequested(this, idLayer);
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.ContainerControl" /> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Windows Form Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStripSymbol = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.activateUserFunctionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openDoorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pastePropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelBackground = new SelriVex.GS.Controls.DoubleBufferPanel();
            this.contextMenuStripSymbol.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStripSymbol
            // 
            this.contextMenuStripSymbol.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.activateUserFunctionToolStripMenuItem,
            this.openDoorToolStripMenuItem,
            this.toolStripMenuItem1,
            this.propertiesToolStripMenuItem,
            this.copyPropertiesToolStripMenuItem,
            this.pastePropertiesToolStripMenuItem,
            this.toolStripMenuItem2,
            this.deleteToolStripMenuItem});
            this.contextMenuStripSymbol.Name = "contextMenuStripSymbol";
            this.contextMenuStripSymbol.Size = new System.Drawing.Size(191, 170);
            this.contextMenuStripSymbol.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripSymbol_Opening);
            // 
            // activateUserFunctionToolStripMenuItem
            // 
            this.activateUserFunctionToolStripMenuItem.Name = "activateUserFunctionToolStripMenuItem";
            this.activateUserFunctionToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.activateUserFunctionToolStripMenuItem.Text = "Activate user function";
            this.activateUserFunctionToolStripMenuItem.Click += new System.EventHandler(this.activateUserFunctionToolStripMenuItem_Click);
            // 
            // openDoorToolStripMenuItem
            // 
            this.openDoorToolStripMenuItem.Name = "openDoorToolStripMenuItem";
            this.openDoorToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.openDoorToolStripMenuItem.Text = "Open door";
            this.openDoorToolStripMenuItem.Click += new System.EventHandler(this.openDoorToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(187, 6);
            // 
            // propertiesToolStripMenuItem
            // 
            this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            this.propertiesToolStripMenuItem.ShowShortcutKeys = false;
            this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.propertiesToolStripMenuItem.Text = "Properties...";
            this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.propertiesToolStripMenuItem_Click);
            // 
            // copyPropertiesToolStripMenuItem
            // 
            this.copyPropertiesToolStripMenuItem.Name = "copyPropertiesToolStripMenuItem";
            this.copyPropertiesToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.copyPropertiesToolStripMenuItem.Text = "Copy appearance";
            this.copyPropertiesToolStripMenuItem.Click += new System.EventHandler(this.copyPropertiesToolStripMenuItem_Click);
            // 
            // pastePropertiesToolStripMenuItem
            // 
            this.pastePropertiesToolStripMenuItem.Name = "pastePropertiesToolStripMenuItem";
            this.pastePropertiesToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.pastePropertiesToolStripMenuItem.Text = "Paste appearance";
            this.pastePropertiesToolStripMenuItem.Click += new System.EventHandler(this.pastePropertiesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(187, 6);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // panelBackground
            // 
            this.panelBackground.AllowDrop = true;
            this.panelBackground.BackColor = System.Drawing.Color.Transparent;
            this.panelBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.panelBackground.Location = new System.Drawing.Point(0, 0);
            this.panelBackground.Name = "panelBackground";
            this.panelBackground.Size = new System.Drawing.Size(402, 302);
            this.panelBackground.TabIndex = 0;
            this.panelBackground.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.panelBackground_ControlAdded);
            this.panelBackground.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.panelBackground_ControlRemoved);
            this.panelBackground.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelBackground_DragDrop);
            this.panelBackground.DragOver += new System.Windows.Forms.DragEventHandler(this.panelBackground_DragOver);
            this.panelBackground.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelBackground_MouseDown);
            this.panelBackground.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelBackground_MouseMove);
            this.panelBackground.MouseUp += new System.Windows.Forms.MouseEventHandler(this.panelBackground_MouseUp);
            // 
            // GSLayerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelBackground);
            this.Name = "GSLayerControl";
            this.Size = new System.Drawing.Size(712, 540);
            this.VisibleChanged += new System.EventHandler(this.GSLayerControl_VisibleChanged);
            this.contextMenuStripSymbol.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private DoubleBufferPanel panelBackground;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSymbol;
        private System.Windows.Forms.ToolStripMenuItem activateUserFunctionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openDoorToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pastePropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;

        #endregion

        /// <summary>
        /// Occurs when Open layer is requested
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="idLayer">The identifier layer.</param>
        public delegate void OpenLayerEventHandler(object sender, int idLayer);
    }
}

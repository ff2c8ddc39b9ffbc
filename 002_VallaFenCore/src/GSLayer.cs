/*
 * Describes one map layer: identity, display name, note, sort order, function-key shortcut,
 * category, flags, an optional background bitmap and the list of symbols placed on it. Tracked
 * setters funnel into Changed, which raises OnChanged only when the layer goes from clean to
 * dirty. Replacing the background image additionally raises BackgroundBitmapLoaded after the
 * change notification.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using RALLARIO.Winform.Controls;
using RALLARIO.XmlLoadSave;

namespace VallaFen.Core
{
    public class GSLayer : XmlLoadSave
    {
        /// <summary>
        /// Starts true, so a layer built by either constructor counts as unsaved.
        /// </summary>
        private bool _changed = true;
        private int _id;
        private string _name = string.Empty;
        private string _note = string.Empty;
        private int _order;
        private GSShortcuts _shortcut;
        private string _category = string.Empty;
        private int _flags;

        private Bitmap _backgroundImage;

        private List<IGSControl> _symbols = new List<IGSControl>();

        public event EventHandler BackgroundBitmapLoaded;
        public event EventHandler OnChanged;

        #region Properties

        public bool Changed
        {
            get { return _changed; }
            set
            {
                if (_changed != value)
                {
                    _changed = value;

                    if (OnChanged != null && value)
                    {
                        OnChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Each attributed setter compares before writing, so reassigning an equal value, including
        /// an equal string, does not mark the layer changed.
        /// </summary>
        [XmlSerializable()]
        public int Id
        {
            get { return _id; }
            set { if (_id != value) { _id = value; Changed = true; } }
        }

        [XmlSerializable()]
        public string Name
        {
            get { return _name; }
            set { if (_name != value) { _name = value; Changed = true; } }
        }

        [XmlSerializable()]
        public string Note
        {
            get { return _note; }
            set { if (_note != value) { _note = value; Changed = true; } }
        }

        [XmlSerializable()]
        public int Order
        {
            get { return _order; }
            set { if (_order != value) { _order = value; Changed = true; } }
        }

        [XmlSerializable()]
        public GSShortcuts Shortcut
        {
            get { return _shortcut; }
            set { if (_shortcut != value) { _shortcut = value; Changed = true; } }
        }

        [XmlSerializable()]
        public string Category
        {
            get { return _category; }
            set { if (_category != value) { _category = value; Changed = true; } }
        }

        [XmlSerializable()]
        public int Flags
        {
            get { return _flags; }
            set { if (_flags != value) { _flags = value; Changed = true; } }
        }

        public bool Deleted
        {
            get { return (_flags & (int)ControlFlags.Deleted) == (int)ControlFlags.Deleted; }
            set
            {
                if (value != this.Deleted)
                {
                    // Routed through Flags so the deletion is recorded as a change.
                    if (value == true)
                    {
                        this.Flags |= (int)ControlFlags.Deleted;
                    }
                    else
                    {
                        this.Flags &= ~(int)ControlFlags.Deleted;
                    }
                }
            }
        }

        public Bitmap BackgroundImage
        {
            get { return _backgroundImage; }
            set
            {
                // Reference comparison: a different Bitmap with identical pixels still counts as a
                // change, and assigning null over a set image also raises both events.
                if (_backgroundImage != value)
                {
                    _backgroundImage = value;
                    Changed = true;
                    OnBackgroundBitmapLoaded();
                }
            }
        }

        /// <summary>
        /// Neither replacing the list nor adding or removing symbols marks the layer as changed.
        /// </summary>
        public List<IGSControl> Symbols
        {
            get { return _symbols; }
            set { _symbols = value; }
        }

        public bool SymbolsLoaded { get; set; }

        #endregion

        public GSLayer()
        {
        }

        /// <summary>
        /// Writes the fields directly, so no setter logic runs: Changed stays at its initial true,
        /// and no event is raised for the given background image.
        /// </summary>
        public GSLayer(int id, string name, string note, int order, GSShortcuts shortcut, int flags, Bitmap backgroundImage, string category)
            : this()
        {
            _id = id;
            _name = name;
            _note = note;
            _order = order;
            _flags = flags;
            _backgroundImage = backgroundImage;
            _shortcut = shortcut;
            _category = category;
        }

        /// <summary>
        /// Protected so a derived layer can raise the event itself; does nothing when no handler is
        /// attached.
        /// </summary>
        protected void OnBackgroundBitmapLoaded()
        {
            if (BackgroundBitmapLoaded != null)
            {
                BackgroundBitmapLoaded(this, EventArgs.Empty);
            }
        }
    }
}

/*
 * Holds the five background colors shown for a reader's states (offline, none, valid, invalid and
 * unknown) using the same paired scheme as the alarm colors. Each state keeps a serialized
 * six-digit hex string and a cached Color. The Color getter parses the string through
 * ColorTranslatorEx.FromHtml only when the cache holds the IOColorSetting._notSet sentinel, and
 * the Color setter writes the color back as hex. Assigning a different string resets the cache, so
 * the two views cannot drift apart. The five pairs share no state with each other, so they can be
 * set in any order.
 */
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using RALLARIO.Winform.Translations;
using RALLARIO.XmlLoadSave;

namespace RALLARIO.Winform.Controls
{
    public class ReaderColorSetting : RALLARIO.XmlLoadSave.XmlLoadSave
    {
        /// <summary>
        /// Offline and none share the same default text; all defaults are uppercase hex without a
        /// leading hash, the same form the Color setters produce.
        /// </summary>
        private string _offlineBackground = "EEEEEE";
        private string _noneBackground = "EEEEEE";
        private string _validBackground = "00FF00";
        private string _invalidBackground = "FFFF00";
        private string _unknownBackground = "FF0000";

        /// <summary>
        /// Every cache starts at the sentinel, so the first read of each Color property parses its
        /// default string; a cache holding the sentinel value is always treated as empty and
        /// reparsed.
        /// </summary>
        private Color _offlineBackgroundColor = IOColorSetting._notSet;
        private Color _noneBackgroundColor = IOColorSetting._notSet;
        private Color _validBackgroundColor = IOColorSetting._notSet;
        private Color _invalidBackgroundColor = IOColorSetting._notSet;
        private Color _unknownBackgroundColor = IOColorSetting._notSet;

        [XmlSerializable]
        public string OfflineBackground
        {
            get { return _offlineBackground; }
            set
            {
                // An equal string leaves the cache untouched, so reassigning the same text causes
                // no reparse.
                if (value != _offlineBackground)
                {
                    _offlineBackground = value;
                    _offlineBackgroundColor = IOColorSetting._notSet;
                }
            }
        }

        /// <summary>
        /// Hidden from the property grid; editing goes through the hex string, which is the
        /// serialized form.
        /// </summary>
        [Browsable(false)]
        public Color OfflineBackgroundColor
        {
            get
            {
                // Lazy parse: a fresh or changed string is converted once, and the result is
                // reused until the string changes again.
                if (_offlineBackgroundColor == IOColorSetting._notSet)
                {
                    _offlineBackgroundColor = ColorTranslatorEx.FromHtml(_offlineBackground);
                }
                return _offlineBackgroundColor;
            }
            set
            {
                if (_offlineBackgroundColor != value)
                {
                    _offlineBackgroundColor = value;
                    // Builds the text from R, G and B as two uppercase digits each, so a color
                    // with R=0, G=10, B=255 becomes "000AFF"; alpha is left out of the string.
                    _offlineBackground = value.R.ToString("X2") +
                        value.G.ToString("X2") +
                        value.B.ToString("X2");
                }
            }
        }

        [XmlSerializable]
        public string NoneBackground
        {
            get { return _noneBackground; }
            set
            {
                if (value != _noneBackground)
                {
                    _noneBackground = value;
                    _noneBackgroundColor = IOColorSetting._notSet;
                }
            }
        }

        [Browsable(false)]
        public Color NoneBackgroundColor
        {
            get
            {
                if (_noneBackgroundColor == IOColorSetting._notSet)
                {
                    _noneBackgroundColor = ColorTranslatorEx.FromHtml(_noneBackground);
                }
                return _noneBackgroundColor;
            }
            set
            {
                if (_noneBackgroundColor != value)
                {
                    _noneBackgroundColor = value;
                    // As for the other states, only the RGB digits reach the string, so the alpha
                    // byte is not part of what gets saved.
                    _noneBackground = value.R.ToString("X2") +
                        value.G.ToString("X2") +
                        value.B.ToString("X2");
                }
            }
        }

        [XmlSerializable]
        public string ValidBackground
        {
            get { return _validBackground; }
            set
            {
                if (value != _validBackground)
                {
                    _validBackground = value;
                    _validBackgroundColor = IOColorSetting._notSet;
                }
            }
        }

        [Browsable(false)]
        public Color ValidBackgroundColor
        {
            get
            {
                if (_validBackgroundColor == IOColorSetting._notSet)
                {
                    _validBackgroundColor = ColorTranslatorEx.FromHtml(_validBackground);
                }
                return _validBackgroundColor;
            }
            set
            {
                if (_validBackgroundColor != value)
                {
                    _validBackgroundColor = value;
                    _validBackground = value.R.ToString("X2") +
                        value.G.ToString("X2") +
                        value.B.ToString("X2");
                }
            }
        }

        [XmlSerializable]
        public string InvalidBackground
        {
            get { return _invalidBackground; }
            set
            {
                if (value != _invalidBackground)
                {
                    _invalidBackground = value;
                    _invalidBackgroundColor = IOColorSetting._notSet;
                }
            }
        }

        [Browsable(false)]
        public Color InvalidBackgroundColor
        {
            get
            {
                if (_invalidBackgroundColor == IOColorSetting._notSet)
                {
                    // Since the string setter accepts any text, a value FromHtml cannot read is
                    // only met here, on first access.
                    _invalidBackgroundColor = ColorTranslatorEx.FromHtml(_invalidBackground);
                }
                return _invalidBackgroundColor;
            }
            set
            {
                if (_invalidBackgroundColor != value)
                {
                    _invalidBackgroundColor = value;
                    _invalidBackground = value.R.ToString("X2") +
                        value.G.ToString("X2") +
                        value.B.ToString("X2");
                }
            }
        }

        [XmlSerializable]
        public string UnknownBackground
        {
            get { return _unknownBackground; }
            set
            {
                if (value != _unknownBackground)
                {
                    _unknownBackground = value;
                    _unknownBackgroundColor = IOColorSetting._notSet;
                }
            }
        }

        [Browsable(false)]
        public Color UnknownBackgroundColor
        {
            get
            {
                if (_unknownBackgroundColor == IOColorSetting._notSet)
                {
                    _unknownBackgroundColor = ColorTranslatorEx.FromHtml(_unknownBackground);
                }
                return _unknownBackgroundColor;
            }
            set
            {
                if (_unknownBackgroundColor != value)
                {
                    _unknownBackgroundColor = value;
                    _unknownBackground = value.R.ToString("X2") +
                        value.G.ToString("X2") +
                        value.B.ToString("X2");
                }
            }
        }
    }
}

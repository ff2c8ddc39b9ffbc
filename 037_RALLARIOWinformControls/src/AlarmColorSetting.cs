/*
 * Holds three background colors for an alarm display (inactive, alarm and offline), each kept as a
 * six-digit hex string that is serialized, plus a Color view of it that is parsed lazily and
 * cached. Writing the string resets the cache to the IOColorSetting._notSet sentinel, so the next
 * Color read parses the new text through ColorTranslatorEx.FromHtml. Writing the Color stores it
 * and rebuilds the string from its red, green and blue bytes. The two views therefore stay in step
 * whichever side is set, and only the strings carry the XmlSerializable attribute.
 */
using System.Drawing;
using System.ComponentModel;
using RALLARIO.XmlLoadSave;

namespace RALLARIO.Winform.Controls
{
    public class AlarmColorSetting : RALLARIO.XmlLoadSave.XmlLoadSave
    {
        /// <summary>
        /// Default text for the inactive state; the matching Color field starts at the sentinel, so
        /// the first read parses this value.
        /// </summary>
        private string _inactiveBackground = "EEEEEE";
        private Color _inactiveBackgroundColor = IOColorSetting._notSet;
        [XmlSerializable]
        public string InactiveBackground
        {
            get { return _inactiveBackground; }
            set
            {
                if (_inactiveBackground!=value)
                {
                    // Only the cache is reset here and nothing is parsed, so an unreadable string
                    // is not checked until InactiveBackgroundColor is read.
                    _inactiveBackgroundColor = IOColorSetting._notSet;
                    _inactiveBackground = value;
                }
            }
        }

        /// <summary>
        /// Hidden from the property grid, so the hex string is the form edited there.
        /// </summary>
        [Browsable(false)]
        public Color InactiveBackgroundColor
        {
            get
            {
                if (_inactiveBackgroundColor == IOColorSetting._notSet)
                {
                    _inactiveBackgroundColor = ColorTranslatorEx.FromHtml(_inactiveBackground);
                }
                return _inactiveBackgroundColor;
            }
            set
            {
                if (_inactiveBackgroundColor != value)
                {
                    _inactiveBackgroundColor = value;
                    // Each channel becomes two uppercase, zero-padded hex digits: R=255, G=128,
                    // B=0 gives "FF8000". Alpha is not written, so a translucent color keeps its
                    // alpha only in the cached field until the string is changed.
                    _inactiveBackground = value.R.ToString("X2") +
                        value.G.ToString("X2") +
                        value.B.ToString("X2");
                }
            }
        }

        private string _alarmBackground = "FF0000";
        private Color _alarmBackgroundColor = IOColorSetting._notSet;
        [XmlSerializable]
        public string AlarmBackground
        {
            get { return _alarmBackground; }
            set
            {
                if(_alarmBackground!=value)
                {
                    _alarmBackgroundColor = IOColorSetting._notSet;
                    _alarmBackground = value;
                }
            }
        }

        [Browsable(false)]
        public Color AlarmBackgroundColor
        {
            get
            {
                if (_alarmBackgroundColor == IOColorSetting._notSet)
                {
                    _alarmBackgroundColor = ColorTranslatorEx.FromHtml(_alarmBackground);
                }
                return _alarmBackgroundColor;
            }
            set
            {
                if (_alarmBackgroundColor != value)
                {
                    _alarmBackgroundColor = value;
                    _alarmBackground = value.R.ToString("X2") +
                        value.G.ToString("X2") +
                        value.B.ToString("X2");
                }
            }
        }
        
        private string _offlineBackground = "EEEEEE";
        private Color _offlineBackgroundColor = IOColorSetting._notSet;

        [XmlSerializable]
        public string OfflineBackground
        {
            get { return _offlineBackground; }
            set
            {
                if (_offlineBackground != value)
                {
                    _offlineBackground = value;
                    _offlineBackgroundColor = IOColorSetting._notSet;
                }
            }
        }

        [Browsable(false)]
        public Color OfflineBackgroundColor
        {
            get
            {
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
                    _offlineBackground = value.R.ToString("X2") +
                        value.G.ToString("X2") +
                        value.B.ToString("X2");
                }
            }
        }
    }
}

/*
 * Holds three background colours for communication states, each kept twice: as a hex string that
 * is XML-serialized and as a cached Color for drawing. Setting the string resets the cached colour
 * to the IOColorSetting._notSet marker, so the next Color read parses the string again through
 * ColorTranslatorEx.FromHtml. Setting the Color rewrites the string, so either side can be read or
 * written in any order.
 */
using System;
using RALLARIO.XmlLoadSave;
using System.ComponentModel;
using System.Drawing;

namespace RALLARIO.Winform.Controls
{
    public class CommunicationColorSetting : XmlLoadSave.XmlLoadSave
    {
        private String _offlineBackground = "EEEEEE";
        /// <summary>
        /// Starts at the IOColorSetting._notSet marker, so the first read of OfflineBackgroundColor
        /// parses the default string.
        /// </summary>
        private Color _offlineBackgroundColor = IOColorSetting._notSet;

        [XmlSerializable]
        public string OfflineBackground
        {
            get { return _offlineBackground; }
            set {
                // The comparison is case-sensitive, so replacing "EEEEEE" with "eeeeee" still
                // clears the cache even though both parse to the same colour.
                if (value != _offlineBackground)
                {
                    _offlineBackground = value;
                    _offlineBackgroundColor = IOColorSetting._notSet;
                }
            }
        }

        [Browsable(false)]
        public Color OfflineBackgroundColor
        {
            get { 
                // The colour is parsed lazily: an invalid string gives magenta from FromHtml, and
                // that magenta stays cached until the string changes.
                if (_offlineBackgroundColor == IOColorSetting._notSet)
                {
                    _offlineBackgroundColor = ColorTranslatorEx.FromHtml(_offlineBackground);
                }
                return _offlineBackgroundColor; 
            }
            set    { 
                if(_offlineBackgroundColor != value)
                {
                    _offlineBackgroundColor = value;
                    // Builds six uppercase hex digits from R, G and B only; for example, R=255,
                    // G=128, B=0 gives "FF8000". Alpha is dropped from the stored string, but the
                    // cached Color keeps it until the string is set again.
                    _offlineBackground = value.R.ToString("X2") + value.G.ToString("X2") + value.B.ToString("X2");
                }
            }
        }

        private String _onlineBackground = "00FF00";
        private Color _onlineBackgroundColor = IOColorSetting._notSet;

        [XmlSerializable]
        public string OnlineBackground
        {
            get
            { return _onlineBackground; }
            set
            {
                if (value != _onlineBackground)
                {
                    _onlineBackground = value;
                    _onlineBackgroundColor = IOColorSetting._notSet;
                }
            }
        }

        [Browsable(false)]
        public Color OnlineBackgroundColor
        {
            get
            {
                if (_onlineBackgroundColor == IOColorSetting._notSet)
                {
                    _onlineBackgroundColor = ColorTranslatorEx.FromHtml(_onlineBackground);
                }
                return _onlineBackgroundColor;
            }
            set
            {
                if (_onlineBackgroundColor != value)
                {
                    _onlineBackgroundColor = value;
                    // Uses the same R, G, B encoding as the offline colour, so the serialized
                    // string never carries alpha.
                    _onlineBackground = value.R.ToString("X2") + value.G.ToString("X2") + value.B.ToString("X2");
                }
            }
        }

        private String _lostBackground = "FF0000";
        private Color _lostBackgroundColor = IOColorSetting._notSet;

        [XmlSerializable]
        public string LostBackground
        {
            get
            { return _lostBackground; }
            set
            {
                if (value != _lostBackground)
                {
                    _lostBackground = value;
                    _lostBackgroundColor = IOColorSetting._notSet;
                }
            }
        }

        [Browsable(false)]
        public Color LostBackgroundColor
        {
            get
            {
                if (_lostBackgroundColor == IOColorSetting._notSet)
                {
                    _lostBackgroundColor = ColorTranslatorEx.FromHtml(_lostBackground);
                }
                return _lostBackgroundColor;
            }
            set
            {
                if (_lostBackgroundColor != value)
                {
                    _lostBackgroundColor = value;
                    _lostBackground = value.R.ToString("X2") + value.G.ToString("X2") + value.B.ToString("X2");
                }
            }
        }
    }
}

using System.ComponentModel;
using RALLARIO.XmlLoadSave;

namespace RALLARIO.Winform.Controls
{
    using System.Drawing;

    /// <summary>
    /// IO顏色設定
    /// </summary>
    public class IOColorSetting : RALLARIO.XmlLoadSave.XmlLoadSave
    {
        /// <summary>
        /// The _not set.
        /// </summary>
        public static Color _notSet = Color.FromArgb(0, 0, 0, 0);

        //OFF顏色

        /// <summary>
        /// The _off background.
        /// </summary>
        private string _offBackground = "00FF00";

        /// <summary>
        /// The _off background color.
        /// </summary>
        private Color _offBackgroundColor = _notSet;

        //On顏色

        /// <summary>
        /// The _on background.
        /// </summary>
        private string _onBackground = "FF0000";

        /// <summary>
        /// The _on background color.
        /// </summary>
        private Color _onBackgroundColor = _notSet;

        //離線顏色

        /// <summary>
        /// The _offline background.
        /// </summary>
        private string _offlineBackground = "EEEEEE";

        /// <summary>
        /// The _offline background color.
        /// </summary>
        private Color _offlineBackgroundColor = _notSet;


        /// <summary>
        /// Gets or sets the off background.
        /// </summary>
        [XmlSerializable]
        public string OffBackground
        {
            get
            {
                return this._offBackground;
            }

            set
            {
                // Setting the same text again keeps the cached colour. A different text clears it
                // so the next colour read rebuilds it from the new text.
                if (this._offBackground != value)
                {
                    this._offBackgroundColor = _notSet;
                    this._offBackground = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the off background color.
        /// </summary>
        [Browsable(false)]
        public Color OffBackgroundColor
        {
            get
            {
                // The cache counts as empty while it equals the all-zero ARGB value. Any colour
                // that converts to exactly that value is converted again on every read.
                if (this._offBackgroundColor == _notSet)
                {
                    // The colour is built from the hex text only on first read after a change,
                    // then kept until the text or colour is set again.
                    this._offBackgroundColor = ColorTranslatorEx.FromHtml(this._offBackground);
                }

                return this._offBackgroundColor;
            }

            set
            {
                // Color equality compares the stored value and naming state as well as ARGB, so an
                // equal-looking named colour still counts as a change.
                if (this._offBackgroundColor != value)
                {
                    this._offBackgroundColor = value;
                    // This writes only RGB as six uppercase hex digits, with no alpha. For
                    // example, (255, 128, 0) becomes "FF8000". The cache keeps the colour as
                    // given, alpha included, but after reload or a text change the colour is
                    // rebuilt from these six digits.
                    this._offBackground = value.R.ToString("X2") + value.G.ToString("X2") + value.B.ToString("X2");
                }
            }
        }

        /// <summary>
        /// Gets or sets the on background.
        /// </summary>
        [XmlSerializable]
        public string OnBackground
        {
            get
            {
                return this._onBackground;
            }

            set
            {
                if (this._onBackground != value)
                {
                    this._onBackgroundColor = _notSet;
                    this._onBackground = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the on background color.
        /// </summary>
        [Browsable(false)]
        public Color OnBackgroundColor
        {
            get
            {
                if (this._onBackgroundColor == _notSet)
                {
                    this._onBackgroundColor = ColorTranslatorEx.FromHtml(this._onBackground);
                }

                return this._onBackgroundColor;
            }

            set
            {
                if (this._onBackgroundColor != value)
                {
                    this._onBackgroundColor = value;
                    // This mirrors the off colour: the text keeps RGB only, and the cache keeps
                    // the full colour until the text changes.
                    this._onBackground = value.R.ToString("X2") + value.G.ToString("X2") + value.B.ToString("X2");
                }
            }
        }

        /// <summary>
        /// Gets or sets the offline background.
        /// </summary>
        [XmlSerializable]
        public string OfflineBackground
        {
            get
            {
                return this._offlineBackground;
            }

            set
            {
                // As with the other colours, a different text clears the cache. The order of the
                // two assignments does not matter here.
                if (value != this._offlineBackground)
                {
                    this._offlineBackground = value;
                    this._offlineBackgroundColor = _notSet;
                }
            }
        }

        /// <summary>
        /// Gets or sets the offline background color.
        /// </summary>
        [Browsable(false)]
        public Color OfflineBackgroundColor
        {
            get
            {
                if (this._offlineBackgroundColor == _notSet)
                {
                    this._offlineBackgroundColor = ColorTranslatorEx.FromHtml(this._offlineBackground);
                }

                return this._offlineBackgroundColor;
            }

            set
            {
                if (this._offlineBackgroundColor != value)
                {
                    this._offlineBackgroundColor = value;
                    // This mirrors the off colour: the text keeps RGB only, and the cache keeps
                    // the full colour until the text changes.
                    this._offlineBackground = value.R.ToString("X2") + value.G.ToString("X2") + value.B.ToString("X2");
                }
            }
        }
    }
}

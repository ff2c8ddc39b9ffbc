using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace RALLARIO.Winform.Controls
{
    /// <summary>
    /// LED of a module's reader: shows the last card read (valid, invalid, unknown) in its colour. No sound.
    /// </summary>
    public class ReaderControl : UserControl
    {
        /// <summary>
        /// Until Status is first set, the control shows the offline colour from the constructor,
        /// even though _status already holds its default value.
        /// </summary>
        private ReaderStatuses _status;
        private ReaderColorSetting _colorSetting = new ReaderColorSetting();

        public ReaderStatuses Status
        {
            get { return _status; }
            set
            {
                _status = value;
                switch (_status)
                {
                    case ReaderStatuses.None:
                        this.BackColor = ColorSetting.NoneBackgroundColor;
                        break;
                    case ReaderStatuses.Valid:
                        this.BackColor = ColorSetting.ValidBackgroundColor;
                        break;
                    case ReaderStatuses.Invalid:
                        this.BackColor = ColorSetting.InvalidBackgroundColor;
                        break;
                    case ReaderStatuses.Unknown:
                        this.BackColor = ColorSetting.UnknownBackgroundColor;
                        break;
                    // Any value other than the four named ones, including a number cast to the
                    // enum, shows the offline colour.
                    default:
                        this.BackColor = ColorSetting.OfflineBackgroundColor;
                        break;
                }
            }
        }

        [Browsable(false)]
        public ReaderColorSetting ColorSetting
        {
            get { return _colorSetting; }
            // A new setting does not repaint; its colours show from the next Status assignment.
            // Null makes that assignment throw.
            set { _colorSetting = value; }
        }

        public ReaderControl()
        {
            this.Name = "ReaderControl";
            this.Size = new Size(24, 24);
            this.BackColor = ColorSetting.OfflineBackgroundColor;
        }
    }
}

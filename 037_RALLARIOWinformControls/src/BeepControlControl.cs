/*
 * A small indicator whose background colour follows an IOStatuses value, and which asks for a
 * sound whenever that value actually changes. The Status setter picks the colour from
 * ColorSetting. Then, if the new value differs from the old one and a handler is attached, it
 * raises OnSoundRequest with the sound that SoundSetting returns for the new status. The
 * constructor starts the control in the offline colour before any status is set.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RALLARIO.Winform.Controls
{
    public partial class BeepControlControl : UserControl, ISoundControl
    {
        #region Properties

        private IOStatuses _status;

        #region Visual

        public IOStatuses Status
        {
            get { return _status; }
            set {
                // The comparison must run before the assignment below, because afterwards the two
                // values would always be equal and no sound would ever be requested.
                bool statusChanged = !(_status == value);
                _status = value;
                switch (_status)
                {
                    case IOStatuses.Off:
                        this.BackColor = ColorSetting.OffBackgroundColor;
                        break;
                    case IOStatuses.On:
                        this.BackColor = ColorSetting.OnBackgroundColor;
                        break;
                    // Any value other than Off or On gets the offline colour.
                    default:
                        this.BackColor = ColorSetting.OfflineBackgroundColor;
                        break;
                }

                if (statusChanged && OnSoundRequest != null)
                {
                    OnSoundRequest(this, SoundSetting.GetCurrentSoud(value));
                }
            }
        }

        private IOColorSetting _colorSetting = new IOColorSetting();
        [Browsable(true)]
        public IOColorSetting ColorSetting
        {
            get { return _colorSetting; }
            set
            {
                // Replacing the setting does not repaint; the new colours appear at the next
                // Status assignment.
                if (_colorSetting != value)
                    _colorSetting = value;
            }
        }

        private IOSoundSetting _soundSetting = new IOSoundSetting();
        [Browsable(false)]
        public IOSoundSetting SoundSetting
        {
            get { return _soundSetting; }
            set { _soundSetting = value; }
        }

        #endregion

        #endregion

        public event SoundRequestEventHandler OnSoundRequest;
    
        public BeepControlControl()
        {
            InitializeComponent();
            this.BackColor = ColorSetting.OfflineBackgroundColor;
        }
    }
}

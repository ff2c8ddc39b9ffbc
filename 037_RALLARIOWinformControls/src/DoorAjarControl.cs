/*
 * Shows a door-ajar indicator whose background color follows an IOStatuses value and which asks
 * listeners for a sound when that value changes. Everything goes through the Status setter: it
 * stores the value, picks a color from ColorSetting, and on a change raises OnSoundRequest with
 * the result of SoundSetting.GetCurrentSoud.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RALLARIO.Winform.Controls
{
    public partial class DoorAjarControl : UserControl, ISoundControl
    {
        private IOStatuses _status = IOStatuses.Off;
        private AlarmColorSetting _colorSetting = new AlarmColorSetting();
        private AlarmSoundSetting _soundSetting = new AlarmSoundSetting();

        public event SoundRequestEventHandler OnSoundRequest;

        public IOStatuses Status
        {
            get { return _status; }
            set
            {
                // Compared before storing: the color is reapplied on every assignment, but the
                // sound event fires only when the status really changes.
                Boolean isDifferent = (_status != value);

                _status = value;

                switch (_status)
                {
                    case IOStatuses.Off:
                        this.BackColor = ColorSetting.InactiveBackgroundColor;
                        break;
                    case IOStatuses.On:
                        this.BackColor = ColorSetting.AlarmBackgroundColor;
                        break;
                    // Any status other than Off or On falls back to the offline color.
                    default:
                        this.BackColor = ColorSetting.OfflineBackgroundColor;
                        break;
                };

                if (isDifferent && OnSoundRequest != null)
                {
                    OnSoundRequest(this, SoundSetting.GetCurrentSoud(value));
                }
            }
        }

        [Browsable(false)]
        public AlarmColorSetting ColorSetting
        {
            get { return _colorSetting; }
            // Replacing the color set does not repaint; its colors show on the next Status
            // assignment.
            set
            {
                if (_colorSetting != value)
                {
                    _colorSetting = value;
                }
            }
        }
        [Browsable(false)]
        public AlarmSoundSetting SoundSetting
        {
            get { return _soundSetting; }
            set { _soundSetting = value; }
        }


        public DoorAjarControl()
        {
            InitializeComponent();
            // The field starts as Off but the offline color is painted, so a first assignment of
            // Off recolors without any sound request.
            this.BackColor = ColorSetting.OfflineBackgroundColor;
        }
    }
}

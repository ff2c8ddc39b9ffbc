/*
 * Stores the sound chosen for each of three I/O states and picks the one that matches a given
 * status. The three properties are plain fields carrying the XmlSerializable attribute.
 */
using RALLARIO.XmlLoadSave;
using RALLARIO.Winform.Controls;

namespace RALLARIO.Winform.Controls
{
    public class AlarmSoundSetting : RALLARIO.XmlLoadSave.XmlLoadSave
    {
        private SoundTypes _inactive;
        [XmlSerializable()]
        public SoundTypes Inactive
        {
            get { return _inactive; }
            set { _inactive = value; }
        }
        private SoundTypes _alarm;
        [XmlSerializable()]
        public SoundTypes Alarm
        {
            get { return _alarm; }
            set { _alarm = value; }
        }
        private SoundTypes _offline;
        [XmlSerializable()]
        public SoundTypes Offline
        {
            get { return _offline; }
            set { _offline = value; }
        }

        public SoundTypes GetCurrentSoud(IOStatuses status)
        {
            // Any status other than On, Off or Offline falls through the switch and yields
            // SoundTypes.None.
            SoundTypes result = SoundTypes.None;
            switch (status)
            {
                // On selects the Alarm sound and Off selects Inactive, so the names do not line up
                // one to one.
                case IOStatuses.On:
                    result = Alarm;
                    break;
                case IOStatuses.Off:
                    result = Inactive;
                    break;
                case IOStatuses.Offline:
                    result = Offline;
                    break;
            }
            return result;
        }
    }
}

/*
 * Keeps the sound chosen for each I/O status (on, off and offline) as XML-serializable properties
 * and returns the one that matches a given status.
 */
using RALLARIO.XmlLoadSave;

namespace RALLARIO.Winform.Controls
{
    public class IOSoundSetting : XmlLoadSave.XmlLoadSave
    {
        private SoundTypes _off;
        private SoundTypes _on;
        /// <summary>
        /// This is the I/O point's own offline sound, held separately from
        /// CommunicationSoundSetting.Offline.
        /// </summary>
        private SoundTypes _offline;

        [XmlSerializable]
        public SoundTypes Off
        {
            get { return _off; }
            set { _off = value; }
        }

        [XmlSerializable]
        public SoundTypes On
        {
            get { return _on; }
            set { _on = value; }
        }

        [XmlSerializable]
        public SoundTypes Offline
        {
            get { return _offline; }
            set { _offline = value; }
        }

        public SoundTypes GetCurrentSoud(IOStatuses status)
        {
            SoundTypes theSound = SoundTypes.None;
            // A status that matches none of On, Off or Offline falls through, and SoundTypes.None
            // is returned.
            switch (status)
            {
                case IOStatuses.On:
                    theSound = On;
                    break;
                case IOStatuses.Off:
                    theSound = Off;
                    break;
                case IOStatuses.Offline:
                    theSound = Offline;
                    break;
            }
            return theSound;
        }
    }
}

/*
 * Stores the sound chosen for each of three communication statuses as XML-serializable properties
 * and returns the one that matches a given status.
 */
using RALLARIO.XmlLoadSave;

namespace RALLARIO.Winform.Controls
{
    public class CommunicationSoundSetting : XmlLoadSave.XmlLoadSave
    {
        /// <summary>
        /// These fields hold the default value of SoundTypes until they are assigned.
        /// </summary>
        private SoundTypes _offline;
        private SoundTypes _online;
        private SoundTypes _lost;

        [XmlSerializable]
        public SoundTypes Offline
        {
            get { return _offline; }
            set { _offline = value; }
        }

        [XmlSerializable]
        public SoundTypes Online
        {
            get { return _online; }
            set { _online = value; }
        }

        [XmlSerializable]
        public SoundTypes Lost
        {
            get { return _lost; }
            set { _lost = value; }
        }

        public SoundTypes GetCurrentSoud(CommunicationStatuses status)
        {
            SoundTypes theSound = SoundTypes.None;
            // Offline, Lost and Online each map to their own property; any status outside these
            // three cases leaves theSound at SoundTypes.None.
            switch (status)
            {
                case CommunicationStatuses.Offline:
                    theSound = Offline;
                    break;
                case CommunicationStatuses.Lost:
                    theSound = Lost;
                    break;
                case CommunicationStatuses.Online:
                    theSound = Online;
                    break;
            }
            return theSound;
        }
    }
}

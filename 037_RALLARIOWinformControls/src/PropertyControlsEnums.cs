/*
 * Defines status values for communication links, I/O points and readers, plus an event contract
 * through which an implementing object can request a sound of a given type.
 */
namespace RALLARIO.Winform.Controls {
    public enum SoundTypes {

        None = 0,

        Information = 1,

        Warning = 2,

        Alarm = 3,
    }

    public delegate void SoundRequestEventHandler(object sender, SoundTypes soundType);

    public interface ISoundControl {

        event SoundRequestEventHandler OnSoundRequest;
    }

    public enum CommunicationStatuses {

        /// <summary>
        /// Offline is zero, so it is the default of any unassigned status field.
        /// </summary>
        Offline = 0,

        Lost = 1,

        Online = 2,
    }

    public enum IOStatuses {

        Offline = 0,

        Off = 1,

        On = 2,
    }

    public enum ReaderStatuses {

        Offline = 0,

        None = 1,

        Valid = 2,

        Invalid = 3,

        Unknown = 4,
    }
}

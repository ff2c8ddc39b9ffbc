/*
 * Holds a fixed table of configuration bytes and exposes some of them as typed properties that can
 * be browsed in a designer. Each property reads one ConfigurationByte, either as a whole-byte code
 * or as a single bit. Its setter writes the new code or flips that bit, then builds a
 * ConfigurationChangedEventArgs naming the touched byte and passes it to OnConfigurationChanged.
 * That method raises OnChanged and then ConfigurationChanged, so listeners learn that something
 * changed and which byte to write. Changed and Read summarise the whole table: clearing Changed
 * resets every byte's flag, and Read reports whether every byte has been read.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using RALLARIO.SDK.ApsCommon;

namespace RALLARIO.SDK.Aps400Network
{
    /// <summary>
    /// The typed properties address ConfigurationBytes by position (0, 1 and 13), so reordering or
    /// inserting entries in that table remaps which byte each property reads and writes.
    /// </summary>
    public class Configuration : IChanged
    {
        /// <summary>
        /// Raised with EventArgs.Empty when Changed goes from false to true, and also on every
        /// typed-property change whatever Changed currently holds.
        /// </summary>
        public event EventHandler OnChanged;

        /// <summary>
        /// Raised after OnChanged on each typed-property change; the args list the single
        /// ConfigurationByte that was modified, so a listener can write just that byte.
        /// </summary>
        public event ConfigurationChangedEventHandler ConfigurationChanged;

        private bool _changed = false;
        [Browsable(false)]
        public bool Changed
        {
            get
            {
                return _changed;
            }
            set
            {
                // Only a real transition is stored, and only a false-to-true transition raises
                // OnChanged, so setting true twice raises it once.
                if(_changed != value)
                {
                    _changed = value;
                    if (_changed)
                        On_Changed();
                }
                // Runs on every false assignment, even when the flag was already false, so setting
                // Changed to false always resets the per-byte flags; setting true leaves them
                // untouched.
                if (!value)
                {
                    foreach (var c in ConfigurationBytes)
                        c.Changed = false;
                }
            }
        }
        /// <summary>
        /// Twenty entries in a fixed order; entry 0 is the keypad function, entry 1 the shared I/O,
        /// sync and emergency bit field, and entry 13 the emergency mode. The table is created per
        /// instance, so each Configuration owns its own bytes.
        /// </summary>
        [Browsable(false)]
        internal ConfigurationByte[] ConfigurationBytes { get; } = {
            new ConfigurationByte((byte)8, "Keypad function", (byte)2, (byte)78, (byte)1, false),
            new ConfigurationByte((byte)13, "I/O, 125kHz sync., emergency function", (byte)2, (byte)70, (byte)130, false),
            new ConfigurationByte((byte)14, "Wiegand interface", (byte)2, (byte)70, (byte)0, false),
            new ConfigurationByte((byte)22, "User Id format 1 first byte", (byte)2, (byte)70, (byte)255, false),
            new ConfigurationByte((byte)23, "User Id format 1 second byte", (byte)2, (byte)70, (byte)255, false),
            new ConfigurationByte((byte)24, "Id keypad lock time", (byte)2, (byte)70, (byte)0, false),
            new ConfigurationByte((byte)25, "User Id format 2 first byte", (byte)2, (byte)70, (byte)255, false),
            new ConfigurationByte((byte)26, "User Id format 2 second byte", (byte)2, (byte)70, (byte)255, false),
            new ConfigurationByte((byte)27, "125 kHz EMmarin format", (byte)2, (byte)70, (byte)18, false),
            new ConfigurationByte((byte)29, "125 kHz RFID enable ", (byte)2, (byte)81, (byte)255, false),
            new ConfigurationByte((byte)30, "13.56 MHz RFID 32 bit ID format", (byte)3, (byte)0, (byte)3, false),
            new ConfigurationByte((byte)31, "13.56 MHz RFID 56 bit ID format", (byte)3, (byte)0, (byte)16, false),
            new ConfigurationByte((byte)32, "13.56 MHz NFC Tech Welbezo Mobile ID format", (byte)3, (byte)0, (byte)9, false),
            new ConfigurationByte((byte)36, "Emergency function", (byte)2, (byte)84, (byte)0, false),
            new ConfigurationByte((byte)100, "Output 1 overload blanking filter", (byte)3, (byte)0, (byte)6, false),
            new ConfigurationByte((byte)101, "Output 2 overload blanking filter", (byte)3, (byte)0, (byte)6, false),
            new ConfigurationByte((byte)103, "Addresses count", (byte)3, (byte)0, (byte)1, false),
            new ConfigurationByte((byte)106, "Entry reader keypad function", (byte)3, (byte)0, (byte)0, false),
            new ConfigurationByte((byte)107, "Entry reader keypad lock time", (byte)3, (byte)0, (byte)0, false),
            new ConfigurationByte((byte)108, "Entry reader keypad suppress PIN shedule index", (byte)3, (byte)0, (byte)0, false)
        };

        public Configuration()
        {

        }

        [Category("Standard operating mode behavior")]
        [Description("Keypad function.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x246)]
        public KeypadFunction KeypadFunction
        {
            get
            {
                // Codes 1 and 2, and any unknown code, all read as KeyCode; 3 reads as PIN and 4
                // as Id.
                switch (ConfigurationBytes[0].Value)
                {
                    case 1:
                        return KeypadFunction.KeyCode;
                    case 2:
                        return KeypadFunction.KeyCode;
                    case 3:
                        return KeypadFunction.PIN;
                    case 4:
                        return KeypadFunction.Id;
                    default:
                        return KeypadFunction.KeyCode;
                }
            }
            set
            {
                // Debug.WriteLine is compiled only into builds with DEBUG defined.
                Debug.WriteLine(string.Format("SET {0}", value));
                // Compares against the decoded value, not the raw byte: with a stored code of 1,
                // setting KeyCode does nothing because the getter already reports KeyCode, so the
                // byte stays 1 and no event fires.
                if (KeypadFunction != value)
                {
                    switch (value)
                    {
                        case KeypadFunction.PIN:
                            ConfigurationBytes[0].Value = 3;
                            break;
                        case KeypadFunction.Id:
                            ConfigurationBytes[0].Value = 4;
                            break;
                        // KeyCode, and any other value, is written as code 2.
                        default:
                            ConfigurationBytes[0].Value = 2;
                            break;
                    }
                    // The event args carry only the byte just written; OnConfigurationChanged
                    // raises OnChanged first and then ConfigurationChanged.
                    var e = new ConfigurationChangedEventArgs();
                    e.ConfigurationBytes.Add(ConfigurationBytes[0]);
                    OnConfigurationChanged(e);
                }
            }
        }

        [Category("Standard operating mode behavior")]
        [Description("True if the output 1 has to be inverted.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x246)]
        public bool Output1Inverted
        {
            get
            {
                // Bit 0 of entry 1 is active-low here: a clear bit reads as true. For example, a
                // byte of 0x82 gives true and 0x83 gives false.
                return (ConfigurationBytes[1].Value & (byte)0x01) == (byte)0x00;
            }
            set
            {
                if (value != Output1Inverted)
                {
                    // Setting true clears bit 0 and setting false sets it, leaving the other bits
                    // of the shared byte intact.
                    if (value)
                        ConfigurationBytes[1].Value &= unchecked((byte)(~0x01));
                    else
                        ConfigurationBytes[1].Value |= (byte)0x01;
                    var e = new ConfigurationChangedEventArgs();
                    e.ConfigurationBytes.Add(ConfigurationBytes[1]);
                    OnConfigurationChanged(e);
                }
            }
        }

        [Category("Standard operating mode behavior")]
        [Description("True if the output 1 is inverted.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x246)]
        public IO3Function IO3Function
        {
            get
            {
                // Bit 1 of the same byte that Output1Inverted uses: set means Tamper, clear means
                // NormalInput. With 0x82 this reads Tamper.
                return (((ConfigurationBytes[1].Value & (byte)0x02) == (byte)0x02) ? IO3Function.Tamper : IO3Function.NormalInput);
            }
            set
            {
                if (value != IO3Function)
                {
                    // Only bit 1 changes; the unchecked cast is needed because ~0x02 is a negative
                    // int that does not fit in a byte.
                    if (value == IO3Function.Tamper)
                        ConfigurationBytes[1].Value |= (byte)0x02;
                    else
                        ConfigurationBytes[1].Value &= unchecked((byte)~0x02);
                    var e = new ConfigurationChangedEventArgs();
                    e.ConfigurationBytes.Add(ConfigurationBytes[1]);
                    OnConfigurationChanged(e);
                }
            }
        }

        [Category("Standard operating mode behavior")]
        [Description("125 kHz readers synchronization mode.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x246)]
        public Reader125kHzSynchronizationMode Reader125kHzSynchronizationMode
        {
            get
            {
                // Bit 2 of entry 1: set means Master, clear means Slave. The value 0x82 has it
                // clear and reads Slave.
                return (((ConfigurationBytes[1].Value & (byte)0x04) == (byte)0x04) ? Reader125kHzSynchronizationMode.Master : Reader125kHzSynchronizationMode.Slave);
            }
            set
            {
                if (value != Reader125kHzSynchronizationMode)
                {
                    if (value == Reader125kHzSynchronizationMode.Master)
                        ConfigurationBytes[1].Value |= (byte)0x04;
                    else
                        ConfigurationBytes[1].Value &= unchecked((byte)~0x04);
                    var e = new ConfigurationChangedEventArgs();
                    e.ConfigurationBytes.Add(ConfigurationBytes[1]);
                    OnConfigurationChanged(e);
                }
            }
        }

        [Category("Emergency function")]
        [Description("True if the emergency function is enabled.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x246)]
        public bool EmergencyFunctionEnabled
        {
            get
            {
                // Bit 7 of entry 1; 0x82 has it set, so the function reads as enabled.
                return (ConfigurationBytes[1].Value & (byte)0x80) == (byte)0x80;
            }
            set
            {
                if (value != EmergencyFunctionEnabled)
                {
                    if (value)
                        ConfigurationBytes[1].Value |= (byte)0x80;
                    else
                        ConfigurationBytes[1].Value &= unchecked((byte)~0x80);
                    var e = new ConfigurationChangedEventArgs();
                    e.ConfigurationBytes.Add(ConfigurationBytes[1]);
                    OnConfigurationChanged(e);
                }
            }
        }

        [Category("Emergency function")]
        [Description("Emergency mode setting, available in NWGD 46, firmware 2.84 and higher.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x246)]
        public EmergencyModeSetting EmergencyModeSetting
        {
            get
            {
                // Entry 13 is a whole-byte code: 2 is Output2, 3 is both outputs, and 1 or any
                // other code reads as Output1.
                switch (ConfigurationBytes[13].Value)
                {
                    case 2:
                        return EmergencyModeSetting.Output2;
                    case 3:
                        return EmergencyModeSetting.Output1AndOutput2;
                    default:
                        return EmergencyModeSetting.Output1;
                }
            }
            set
            {
                if (value != EmergencyModeSetting)
                {
                    switch (value)
                    {
                        case EmergencyModeSetting.Output2:
                            ConfigurationBytes[13].Value = 2;
                            break;
                        case EmergencyModeSetting.Output1AndOutput2:
                            ConfigurationBytes[13].Value = 3;
                            break;
                        // Output1, and any other value, is written as 1. A stored 0 already reads
                        // as Output1, so setting Output1 then leaves it at 0 and raises no event.
                        default:
                            ConfigurationBytes[13].Value = 1;
                            break;
                    }
                    var e = new ConfigurationChangedEventArgs();
                    e.ConfigurationBytes.Add(ConfigurationBytes[13]);
                    OnConfigurationChanged(e);
                }
            }
        }

        /// <summary>
        /// True only when every entry in the table reports Read; a single unread byte makes it
        /// false.
        /// </summary>
        [Browsable(false)]
        public bool Read
        {
            get
            {
                foreach (var c in ConfigurationBytes)
                    if (!c.Read)
                        return false;
                return true;
            }
        }

        /// <summary>
        /// Called both by the Changed setter and by OnConfigurationChanged.
        /// </summary>
        protected void On_Changed()
        {
            OnChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raises OnChanged before ConfigurationChanged without touching the Changed flag. The
        /// catch only rethrows, so an exception from a handler reaches the property setter. If an
        /// OnChanged handler throws, ConfigurationChanged is not raised, even though the byte was
        /// already written.
        /// </summary>
        protected void OnConfigurationChanged(ConfigurationChangedEventArgs e)
        {
            try
            {
                On_Changed();
                ConfigurationChanged?.Invoke(this, e);
            }
            catch
            {
                throw;
            }
        }

    }
}

/*
 * Holds one device configuration as a fixed array of ConfigurationByte entries and exposes typed
 * properties that decode and encode single bits, bit fields or whole bytes at set positions of
 * that array. Each property setter reads the current decoded value first and writes only when it
 * differs. Byte-level change events bubble up into the Changed flag and the OnChanged event.
 * Constructors subscribe to those events, optionally load values by matching each entry's Index,
 * and then clear Changed. Static helpers build preset configurations, snap blanking-filter bytes
 * to known values, and combine MinFWVersionAvailability attributes with FactoryData queries to
 * decide which settings a given firmware and hardware pair supports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using RALLARIO.SDK.ApsCommon;

namespace RALLARIO.SDK.ApsMiniPlus
{
    /// <summary>
    /// Represents a configuration.
    /// </summary>
    public class Configuration : IChanged
    {
        #region Public fields (IChange implementation)

        /// <summary>
        /// Raised through On_Changed only when Changed goes from false to true, so further byte
        /// edits while the configuration is already marked changed raise no more events until
        /// Changed is reset to false.
        /// </summary>
        public event EventHandler OnChanged;

        /// <summary>
        /// Aggregate dirty flag. Any byte's OnChanged sets it to true through
        /// ConfigurationByte_OnChanged. Assigning false is the only way to clear it, and doing so
        /// also clears the flag on every byte; the loading constructors rely on this after copying
        /// data in.
        /// </summary>
        [Browsable(false)]
        public bool Changed
        {
            get
            {
                return _changed;
            }
            set
            {
                // Only a real transition updates the backing field; false to true raises
                // OnChanged, and true to false raises nothing.
                if (_changed != value)
                {
                    _changed = value;

                    if (_changed)
                        On_Changed();
                }

                // Runs even when _changed was already false, so assigning false always pushes the
                // reset down to each byte, including bytes that still report a change.
                if (value == false)
                    foreach (ConfigurationByte b in ConfigurationBytes)
                        b.Changed = false;
            }
        }

        #endregion 

        #region Public fields (Read)

        /// <summary>
        /// True only when each byte reports Read; a single byte with Read false makes the whole
        /// configuration count as not read.
        /// </summary>
        [Browsable(false)]
        public bool Read
        {
            get
            {
                // Stops at the first byte whose Read is false.
                foreach (ConfigurationByte b in ConfigurationBytes)
                    if (!b.Read)
                        return false;

                return true;
            }
        }

        #endregion 

        #region Public fields (HW independent configuration)

        /// <summary>
        /// Whole byte at array position 0. Properties reach ConfigurationBytes by position, not by
        /// the entry's Index, so reordering or inserting entries in the array initializer re-maps
        /// every property that follows.
        /// </summary>
        [Category("Locking device")]
        [Description("Locking device release time.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000400)]
        public byte LockingDeviceReleaseTime
        {
            get { return ConfigurationBytes[0].Value; }
            set
            {
                // Comparing against the getter rather than writing blindly means an assignment
                // that equals the current value writes nothing and so causes no byte change event.
                if (LockingDeviceReleaseTime != value)
                {
                    ConfigurationBytes[0].Value = value;
                }
            }
        }

        /// <summary>
        /// Bit 0x02 of position 2: set means Reverse, clear means Direct. Position 2 also carries
        /// the acoustic, summer-time, mode, optic, Wiegand LED and IO port 3 REX bits, so each
        /// setter here touches only its own bit.
        /// </summary>
        [Category("Locking device")]
        [Description("Locking device control logic.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public LockingDeviceControl LockingDeviceControl
        {
            get { return (ConfigurationBytes[2].Value & 0x02) == 0x02 ? LockingDeviceControl.Reverse : LockingDeviceControl.Direct; }
            set
            {
                if (LockingDeviceControl != value)
                {
                    switch (value)
                    {
                        // 0xFD clears only bit 1; for example a raw 0x23 becomes 0x21 and all
                        // other bits of position 2 keep their meaning.
                        case SDK.ApsMiniPlus.LockingDeviceControl.Direct: ConfigurationBytes[2].Value &= 0xFD; break;
                        case SDK.ApsMiniPlus.LockingDeviceControl.Reverse: ConfigurationBytes[2].Value |= 0x02; break;
                        // Values outside Direct and Reverse throw, unlike several other enum
                        // setters in this class that fall back to a default encoding.
                        default: throw new ArgumentException("Unknown value: " + value, "Locking device control");
                    }
                }
            }
        }

        /// <summary>
        /// Low seven bits of position 7 hold the schedule index, so the usable range is 0 to 127;
        /// bit 7 of that byte is kept as it is.
        /// </summary>
        [Category("Locking device")]
        [Description("Locking device permanent release schedule index.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public byte LockingDevicePermanentReleaseScheduleIndex
        {
            get { return (byte)(ConfigurationBytes[7].Value & 0x7F); }
            set
            {
                // Compares the masked current index with the unmasked value: assigning 200 stores
                // 200 & 0x7F = 72, and every later assignment of 200 writes again because 72 never
                // equals 200.
                if (LockingDevicePermanentReleaseScheduleIndex != value)
                {
                    // Clearing the low bits first, then OR-ing the masked value, replaces the
                    // index while keeping bit 7; for example 0x85 with value 3 becomes 0x80 and
                    // then 0x83.
                    ConfigurationBytes[7].Value &= 0x80;
                    ConfigurationBytes[7].Value |= (byte)(value & 0x7F);
                }
            }
        }

        /// <summary>
        /// Active-high bit 0x20 of position 2.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Optic signalization of the locking device release.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public bool OpticSignalLockingDeviceStatus
        {
            get { return (ConfigurationBytes[2].Value & 0x20) == 0x20; }
            set
            {
                if (OpticSignalLockingDeviceStatus != value)
                {
                    // 0xDF is the complement of 0x20, so only this bit changes.
                    if (value) ConfigurationBytes[2].Value |= 0x20;
                    else ConfigurationBytes[2].Value &= 0xDF;
                }
            }
        }

        /// <summary>
        /// Inverted bit: 0x01 of position 2 clear means acoustic signalling on, set means off.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Acoustic signalization of the locking device release.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000400)]
        public bool AcousticSignalLockingDeviceStatus
        {
            get { return (ConfigurationBytes[2].Value & 0x01) == 0x00; }
            set
            {
                if (AcousticSignalLockingDeviceStatus != value)
                {
                    // True clears the bit and false sets it, matching the inverted getter.
                    if (value) ConfigurationBytes[2].Value &= 0xFE;
                    else ConfigurationBytes[2].Value |= 0x01;
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x08 of position 2: a clear bit means summer-time adjustment is on.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Enables or disables automatic adjusting the clock for summer time.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000407)]
        public bool AdjustSummerTime
        {
            get { return (ConfigurationBytes[2].Value & 0x08) == 0x00; }
            set
            {
                if (AdjustSummerTime != value)
                {
                    // 0xF7 clears exactly bit 3.
                    if (value) ConfigurationBytes[2].Value &= 0xF7;
                    else ConfigurationBytes[2].Value |= 0x08;
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x04 of position 9. Position 9 also carries the Aperio flag (0x01) and the
        /// RFID synchronisation role (0x02), which these masks leave alone.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Enables or disables REX button when the module is in tamper state.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000050A)]
        public bool EnableREXButtonInTamperState
        {
            get { return (ConfigurationBytes[9].Value & 0x04) == 0x00; }
            set
            {
                if (EnableREXButtonInTamperState != value)
                {
                    if (value) ConfigurationBytes[9].Value &= 0xFB;
                    else ConfigurationBytes[9].Value |= 0x04;
                }
            }
        }

        /// <summary>
        /// Bit 7 of position 8. The low seven bits of the same byte are SupressPINScheduleIndex,
        /// and both setters preserve the other one's part.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Enables or disables advanced function of the device.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public bool AdvancedFunction
        {
            get { return (ConfigurationBytes[8].Value & 0x80) == 0x80; }
            set
            {
                if (AdvancedFunction != value)
                {
                    // 0x7F clears bit 7 and keeps the schedule index in the low bits.
                    if (value) ConfigurationBytes[8].Value |= 0x80;
                    else ConfigurationBytes[8].Value &= 0x7F;
                }
            }
        }

        /// <summary>
        /// Full byte at position 11, 0 to 255, with no range check.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Maximum time of of access point opening before the access point opened too long alert is generated.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000400)]
        public byte AccessPointOpenTime
        {
            get { return ConfigurationBytes[11].Value; }
            set
            {
                if (AccessPointOpenTime != value)
                {
                    ConfigurationBytes[11].Value = value;
                }
            }
        }

        /// <summary>
        /// Bit 0x04 of position 20: set means AfterIdRead, clear means AfterDoorOpen. Position 20
        /// packs eight anti-passback flags, one per bit, and most of the others are stored
        /// inverted.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Defines how the anti-passback flag is set.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public AntiPassbackSetFlagMode AntiPassbackSetFlagMode
        {
            get { return (ConfigurationBytes[20].Value & 0x04) == 0x04 ? AntiPassbackSetFlagMode.AfterIdRead : AntiPassbackSetFlagMode.AfterDoorOpen; }
            set
            {
                if (AntiPassbackSetFlagMode != value)
                {
                    // There is no default case, so a value outside the two members leaves the byte
                    // unchanged instead of throwing.
                    switch (value)
                    {
                        case SDK.ApsMiniPlus.AntiPassbackSetFlagMode.AfterIdRead: ConfigurationBytes[20].Value |= 0x04; break;
                        case SDK.ApsMiniPlus.AntiPassbackSetFlagMode.AfterDoorOpen: ConfigurationBytes[20].Value &= 0xFB; break;
                    }
                }
            }
        }

        /// <summary>
        /// Whole byte at position 15.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Timed anti-passback time.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public byte TimedAntiPassbackTime
        {
            get { return ConfigurationBytes[15].Value; }
            set
            {
                if (TimedAntiPassbackTime != value)
                {
                    ConfigurationBytes[15].Value = value;
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x40 of position 20; 0xBF clears exactly that bit.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Enable open door after timed anti-passback alert.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public bool TimedAntiPassbackOpenDoorAfterAlert
        {
            get { return (ConfigurationBytes[20].Value & 0x40) == 0x00; }
            set
            {
                if (TimedAntiPassbackOpenDoorAfterAlert != value)
                {
                    if (value) ConfigurationBytes[20].Value &= 0xBF;
                    else ConfigurationBytes[20].Value |= 0x40;
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x80 of position 20: a clear bit means the timer is reset.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Enables reset of the timed anti-passback timer if Id is read on the &quot;Exit&quot; reader.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public bool TimedAntiPassbackResetTimerAfterIdReadOnExitReader
        {
            get { return (ConfigurationBytes[20].Value & 0x80) == 0x00; }
            set
            {
                if (TimedAntiPassbackResetTimerAfterIdReadOnExitReader != value)
                {
                    if (value) ConfigurationBytes[20].Value &= 0x7F;
                    else ConfigurationBytes[20].Value |= 0x80;
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x02 of position 20.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Enables area controlled anti-passback.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public bool AreaControlledAntiPassbackEnabled
        {
            get { return (ConfigurationBytes[20].Value & 0x02) == 0x00; }
            set
            {
                if (AreaControlledAntiPassbackEnabled != value)
                {
                    if (value) ConfigurationBytes[20].Value &= 0xFD;
                    else ConfigurationBytes[20].Value |= 0x02;
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x01 of position 20.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Enables or disables area controlled anti-passback function in offline mode.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public bool AreaControlledAntiPassbackOfflineEnabled
        {
            get { return (ConfigurationBytes[20].Value & 0x01) == 0x00; }
            set
            {
                if (AreaControlledAntiPassbackOfflineEnabled != value)
                {
                    if (value) ConfigurationBytes[20].Value &= 0xFE;
                    else ConfigurationBytes[20].Value |= 0x01;
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x10 of position 20.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Enables reset of the area controlled anti-passback flag on opposite address of the dual door controller (xWGD46 / xABA 46).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public bool AreaControlledAntiPassbackClearOppositeFlag
        {
            get { return (ConfigurationBytes[20].Value & 0x10) == 0x00; }
            set
            {
                if (AreaControlledAntiPassbackClearOppositeFlag != value)
                {
                    if (value) ConfigurationBytes[20].Value &= 0xEF;
                    else ConfigurationBytes[20].Value |= 0x10;
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x20 of position 20.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Enables setting of the area controlled anti-passback flag on opposite address of the dual door controller (xWGD46 / xABA 46).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public bool AreaControlledAntiPassbackSetOppositeFlagAfterAntiPassbackAlert
        {
            get { return (ConfigurationBytes[20].Value & 0x20) == 0x00; }
            set
            {
                if (AreaControlledAntiPassbackSetOppositeFlagAfterAntiPassbackAlert != value)
                {
                    if (value) ConfigurationBytes[20].Value &= 0xDF;
                    else ConfigurationBytes[20].Value |= 0x20;
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x08 of position 20. With the bits above, a raw position 20 of 0xFF decodes
        /// as every anti-passback boolean false and AntiPassbackSetFlagMode as AfterIdRead, while
        /// 0x00 decodes as every boolean true and AfterDoorOpen.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Enable open door after area controlled anti-passback alert.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public bool AreaControlledAntiPassbackOpenDoorAfterAlert
        {
            get { return (ConfigurationBytes[20].Value & 0x08) == 0x00; }
            set
            {
                if (AreaControlledAntiPassbackOpenDoorAfterAlert != value)
                {
                    if (value) ConfigurationBytes[20].Value &= 0xF7;
                    else ConfigurationBytes[20].Value |= 0x08;
                }
            }
        }

        #endregion

        #region Public fields (HW independent alert configuration)

        /// <summary>
        /// Whole byte at position 12.
        /// </summary>
        [Category("Standard operating mode alerts")]
        [Description("Tamper alert time.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000400)]
        public byte TamperAlertTime
        {
            get { return ConfigurationBytes[12].Value; }
            set
            {
                if (TamperAlertTime != value)
                {
                    ConfigurationBytes[12].Value = value;
                }
            }
        }

        /// <summary>
        /// Whole byte at position 13.
        /// </summary>
        [Category("Standard operating mode alerts")]
        [Description("Access point forced open alert time.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000400)]
        public byte AccessPointForcedOpenAlertTime
        {
            get { return ConfigurationBytes[13].Value; }
            set
            {
                if (AccessPointForcedOpenAlertTime != value)
                {
                    ConfigurationBytes[13].Value = value;
                }
            }
        }

        /// <summary>
        /// Whole byte at position 14.
        /// </summary>
        [Category("Standard operating mode alerts")]
        [Description("Access point opened too long alert time.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000400)]
        public byte AccessPointOpenedTooLongAlertTime
        {
            get { return ConfigurationBytes[14].Value; }
            set
            {
                if (AccessPointOpenedTooLongAlertTime != value)
                {
                    ConfigurationBytes[14].Value = value;
                }
            }
        }

        /// <summary>
        /// Whole byte at position 16; position 15 is the timed anti-passback time.
        /// </summary>
        [Category("Standard operating mode alerts")]
        [Description("Card with alarm flag alert time.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public byte CardWithAlarmFlagAlertTime
        {
            get { return ConfigurationBytes[16].Value; }
            set
            {
                if (CardWithAlarmFlagAlertTime != value)
                {
                    ConfigurationBytes[16].Value = value;
                }
            }
        }

        /// <summary>
        /// Whole byte at position 17.
        /// </summary>
        [Category("Standard operating mode alerts")]
        [Description("Output overload alert time.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000700)]
        public byte OutputOverloadAlertTime
        {
            get { return ConfigurationBytes[17].Value; }
            set
            {
                if (OutputOverloadAlertTime != value)
                {
                    ConfigurationBytes[17].Value = value;
                }
            }
        }

        /// <summary>
        /// Whole byte at position 19; position 18 is the event-saving bit mask.
        /// </summary>
        [Category("Standard operating mode alerts")]
        [Description("Anti-passback alert time.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public byte AntiPassbackAlertTime
        {
            get { return ConfigurationBytes[19].Value; }
            set
            {
                if (AntiPassbackAlertTime != value)
                {
                    ConfigurationBytes[19].Value = value;
                }
            }
        }

        #endregion

        #region Public fields (HW dependent configuration - Wiegand output operating mode behavior)

        /// <summary>
        /// Bit 0x40 of position 2: set means LedGreen, clear means LedYellow.
        /// </summary>
        [Category("Wiegand output operating mode behavior")]
        [Description("Indicator which is controlled by the reader's second input.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000601)]
        public WiegandOutputModeInput2Control WiegandOutputModeInput2Control
        {
            get { return (ConfigurationBytes[2].Value & 0x40) == 0x40 ? WiegandOutputModeInput2Control.LedGreen : WiegandOutputModeInput2Control.LedYellow; }
            set
            {
                if (WiegandOutputModeInput2Control != value)
                {
                    switch (value)
                    {
                        case SDK.ApsMiniPlus.WiegandOutputModeInput2Control.LedGreen: ConfigurationBytes[2].Value |= 0x40; break;
                        // Any value other than LedGreen clears the bit, so an undefined enum value
                        // is stored as LedYellow.
                        default: ConfigurationBytes[2].Value &= 0xBF; break;
                    }
                }
            }
        }

        #endregion

        #region Public fields (HW independent configuration - Digital I/O function)

        /// <summary>
        /// Low nibble of position 4: 0x01 decodes as REXButton, and every other nibble, 0x00
        /// included, as DoorContact. The high nibble is never touched.
        /// </summary>
        [Category("Input 1")]
        [Description("Function of the device's input 1.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000050A)]
        public Input1Function Input1Function
        {
            get
            {
                switch (ConfigurationBytes[4].Value & 0x0F)
                {
                    case 0x01: return SDK.ApsMiniPlus.Input1Function.REXButton;
                    default: return SDK.ApsMiniPlus.Input1Function.DoorContact;
                }
            }
            set
            {
                if (Input1Function != value)
                {
                    switch (value)
                    {
                        // Clears the nibble and then writes 1; for example 0x35 becomes 0x30 and
                        // then 0x31.
                        case SDK.ApsMiniPlus.Input1Function.REXButton: ConfigurationBytes[4].Value &= 0xF0; ConfigurationBytes[4].Value |= 0x01; break;
                        // DoorContact and any undefined value write nibble 0.
                        default: ConfigurationBytes[4].Value &= 0xF0; break;
                    }
                }
            }
        }

        /// <summary>
        /// Low nibble of position 1 encodes the function as 0 to 3. The high nibble of the same
        /// byte carries Input2DisableStatus (0x10) and the IO port 3 bits (0x20, 0x40, 0x80).
        /// </summary>
        [Category("Input 2")]
        [Description("Function of the device's input 2.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000400)]
        public Input2Function Input2Function
        {
            get
            {
                switch (ConfigurationBytes[1].Value & 0x0F)
                {
                    case 0x00: return SDK.ApsMiniPlus.Input2Function.HandleContact;
                    case 0x01: return SDK.ApsMiniPlus.Input2Function.REXButton;
                    case 0x02: return SDK.ApsMiniPlus.Input2Function.Tamper;
                    case 0x03: return SDK.ApsMiniPlus.Input2Function.Disable;
                    // An unknown nibble, for example 0x07, is cleared to 0 during the read and
                    // reported as HandleContact, so merely reading this property can change the
                    // stored byte and, through its events, Changed.
                    default: ConfigurationBytes[1].Value &= 0xF0; return SDK.ApsMiniPlus.Input2Function.HandleContact;
                }
            }
            set
            {
                // Because the getter normalises first, a byte with nibble 0x07 that is assigned
                // HandleContact already holds 0 here and nothing more is written.
                if (Input2Function != value)
                {
                    switch (value)
                    {
                        case SDK.ApsMiniPlus.Input2Function.HandleContact: ConfigurationBytes[1].Value &= 0xF0; break;
                        // Each case clears the nibble before OR-ing its code, so the four high
                        // bits are never disturbed.
                        case SDK.ApsMiniPlus.Input2Function.REXButton: ConfigurationBytes[1].Value &= 0xF0; ConfigurationBytes[1].Value |= 0x01; break;
                        case SDK.ApsMiniPlus.Input2Function.Tamper: ConfigurationBytes[1].Value &= 0xF0; ConfigurationBytes[1].Value |= 0x02; break;
                        case SDK.ApsMiniPlus.Input2Function.Disable: ConfigurationBytes[1].Value &= 0xF0; ConfigurationBytes[1].Value |= 0x03; break;
                        // Throws for values outside the four members.
                        default: throw new ArgumentException("Unexpected value: " + value, "Input2Function");
                    }
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x10 of position 1: set decodes as Off, clear as On. Whether it is shown
        /// depends on the chosen Input2Function, as decided in IsDependentPropertyAvailable.
        /// </summary>
        [Category("Input 2")]
        [Description("Gets or sets the logical status to activate the input 2 function (from fw version 7.05) / Status of the device's second input in which the logical status of the Disable flag is true (from fw version 5.00).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public IOStatus Input2DisableStatus
        {
            get { return (ConfigurationBytes[1].Value & 0x10) != 0x00 ? IOStatus.Off : IOStatus.On; }
            set
            {
                if (Input2DisableStatus != value)
                {
                    // On clears 0x10; Off and any other value set it.
                    if (value == IOStatus.On) ConfigurationBytes[1].Value &= 0xEF;
                    else ConfigurationBytes[1].Value |= 0x10;
                }
            }
        }

        /// <summary>
        /// Spread over two bytes: bit 0x80 of position 2 selects REXButton and overrides
        /// everything; otherwise bits 0x20 and 0x80 of position 1 choose Disable,
        /// SynchronizeRFID125kHz or Tamper.
        /// </summary>
        [Category("IO port 3")]
        [Description("Function of the device's I/O port 3.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public IOPort3Function IOPort3Function
        {
            get
            {
                if ((ConfigurationBytes[2].Value & 0x80) == 0x80)
                {
                    return SDK.ApsMiniPlus.IOPort3Function.REXButton;
                }
                else
                {
                    // Masking with 0xA0 keeps bits 7 and 5 only: 0x20 or 0xA0 means Disable, 0x80
                    // means synchronisation, 0x00 means Tamper. Example: position 1 = 0xE3 masks
                    // to 0xA0, so Disable, while 0x43 masks to 0x00, so Tamper.
                    switch (ConfigurationBytes[1].Value & 0xA0)
                    {
                        case 0x20: return SDK.ApsMiniPlus.IOPort3Function.Disable;                          // 0x2x
                        case 0xA0: return SDK.ApsMiniPlus.IOPort3Function.Disable;                          // 0xAx
                        case 0x80: return SDK.ApsMiniPlus.IOPort3Function.SynchronizeRFID125kHz;            // 0x8x
                        default: return SDK.ApsMiniPlus.IOPort3Function.Tamper;                             // 0x0x
                    }
                }
            }
            set
            {
                if (IOPort3Function != value)
                {
                    switch (value)
                    {
                        // 0x5F clears bits 7 and 5 of position 1 while keeping bit 6
                        // (IOPort3DisableStatus) and the input 2 bits; the REX flag is then set in
                        // position 2, leaving position 1 in the Tamper pattern underneath.
                        case SDK.ApsMiniPlus.IOPort3Function.REXButton: ConfigurationBytes[1].Value &= 0x5F; ConfigurationBytes[2].Value |= 0x80; break;
                        // Each non-REX case also clears bit 7 of position 2, since a remaining REX
                        // flag would keep overriding the new choice on the next read.
                        case SDK.ApsMiniPlus.IOPort3Function.Disable: ConfigurationBytes[1].Value &= 0x5F; ConfigurationBytes[1].Value |= 0x20; ConfigurationBytes[2].Value &= 0x7F; break;
                        case SDK.ApsMiniPlus.IOPort3Function.SynchronizeRFID125kHz: ConfigurationBytes[1].Value &= 0x5F; ConfigurationBytes[1].Value |= 0x80; ConfigurationBytes[2].Value &= 0x7F; break;
                        // Tamper and any undefined value leave bits 7 and 5 of position 1 clear
                        // and drop the REX flag.
                        default: ConfigurationBytes[1].Value &= 0x5F; ConfigurationBytes[2].Value &= 0x7F; break;
                    }
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x40 of position 1, between the two IOPort3Function bits; set decodes as
        /// Off.
        /// </summary>
        [Category("IO port 3")]
        [Description("Status of the third input in which the logical status of the Disable flag is true.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000500)]
        public IOStatus IOPort3DisableStatus
        {
            get { return (ConfigurationBytes[1].Value & 0x40) == 0x40 ? IOStatus.Off : IOStatus.On; }
            set
            {
                if (IOPort3DisableStatus != value)
                {
                    switch (value)
                    {
                        case IOStatus.Off: ConfigurationBytes[1].Value |= 0x40; break;
                        // On and any other value clear the bit.
                        default: ConfigurationBytes[1].Value &= 0xBF; break;
                    }
                }
            }
        }

        /// <summary>
        /// Bit 0x02 of position 9: set means Master, clear means Slave.
        /// </summary>
        [Category("IO port 3")]
        [Description("Device's I/O port 3 for the RFID 125kHz synchronization mode.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000509)]
        public MasterSlaveRole IOPort3RFID125kHzSynchronizationRole
        {
            get { return (ConfigurationBytes[9].Value & 0x02) == 0x02 ? MasterSlaveRole.Master : MasterSlaveRole.Slave; }
            set
            {
                if (IOPort3RFID125kHzSynchronizationRole != value)
                {
                    switch (value)
                    {
                        case MasterSlaveRole.Slave: ConfigurationBytes[9].Value &= 0xFD; break;
                        // Every value other than Slave is stored as Master.
                        default: ConfigurationBytes[9].Value |= 0x02; break;
                    }
                }
            }
        }

        #endregion

        #region Public fields (HW dependent configuration)

        /// <summary>
        /// Decoded from bit 7 of position 3 and bits 0x10 and 0x04 of position 2. A clear bit 7
        /// means Pulse whatever position 2 holds; otherwise 0x10 means Toggle, then 0x04 means
        /// HoldingMagnet, else Standard.
        /// </summary>
        [Category("Locking device")]
        [Description("Locking device mode.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public LockingDeviceMode LockingDeviceMode
        {
            get
            {
                if ((ConfigurationBytes[3].Value & 0x80) == 0x80)
                {
                    // Toggle is tested before HoldingMagnet, so a position 2 with both 0x10 and
                    // 0x04 set reads as Toggle.
                    if ((ConfigurationBytes[2].Value & 0x10) == 0x10)
                    {
                        return SDK.ApsMiniPlus.LockingDeviceMode.Toggle;
                    }
                    else if ((ConfigurationBytes[2].Value & 0x04) == 0x04)
                    {
                        return SDK.ApsMiniPlus.LockingDeviceMode.HoldingMagnet;
                    }
                    else
                    {
                        return SDK.ApsMiniPlus.LockingDeviceMode.Standard;
                    }
                }
                else
                {
                    return SDK.ApsMiniPlus.LockingDeviceMode.Pulse;
                }
            }
            set
            {
                if (LockingDeviceMode != value)
                {
                    switch (value)
                    {
                        // Standard clears both mode bits in position 2 and sets bit 7 of position
                        // 3, which keeps the pulse width held in its low seven bits.
                        case SDK.ApsMiniPlus.LockingDeviceMode.Standard: ConfigurationBytes[2].Value &= 0xEF; ConfigurationBytes[2].Value &= 0xFB; ConfigurationBytes[3].Value |= 0x80; break;
                        // Toggle clears 0x04 before setting 0x10 so the byte does not hold both
                        // mode bits.
                        case SDK.ApsMiniPlus.LockingDeviceMode.Toggle: ConfigurationBytes[2].Value &= 0xFB; ConfigurationBytes[2].Value |= 0x10; ConfigurationBytes[3].Value |= 0x80; break;
                        // Pulse only clears bit 7 of position 3; the Toggle and HoldingMagnet bits
                        // in position 2 are left as they were and are ignored by the getter while
                        // bit 7 is clear.
                        case SDK.ApsMiniPlus.LockingDeviceMode.Pulse: ConfigurationBytes[3].Value &= 0x7F; break;
                        // HoldingMagnet clears the Toggle bit, since Toggle would otherwise win in
                        // the getter.
                        case SDK.ApsMiniPlus.LockingDeviceMode.HoldingMagnet: ConfigurationBytes[2].Value &= 0xEF; ConfigurationBytes[2].Value |= 0x04; ConfigurationBytes[3].Value |= 0x80; break;
                        // Throws for values outside the four members.
                        default: throw new ArgumentException("Unexpected value: " + value, "LockingDeviceMode");
                    }
                }
            }
        }

        /// <summary>
        /// Low seven bits of position 3, 0 to 127. Bit 7 belongs to LockingDeviceMode, so the
        /// setter keeps it and changing the width never changes the mode.
        /// </summary>
        [Category("Locking device")]
        [Description("Width of the pulse (hundredths of a second, used when LockingDeviceMode is set to Pulse).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040F)]
        public byte LockingDevicePulseWidth
        {
            get { return (byte)(ConfigurationBytes[3].Value & 0x7F); }
            set
            {
                if (LockingDevicePulseWidth != value)
                {
                    ConfigurationBytes[3].Value &= 0x80;
                    ConfigurationBytes[3].Value |= (byte)(value & 0x7F);
                }
            }
        }

        /// <summary>
        /// Whole byte at position 5: 1 PIN, 2 Id, 3 AddressJumpers, and 0 or any other value
        /// KeyCode.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Keypad function.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000400)]
        public KeypadFunction KeypadFunction
        {
            get
            {
                switch (ConfigurationBytes[5].Value)
                {
                    case 1: return KeypadFunction.PIN;
                    case 2: return KeypadFunction.Id;
                    case 3: return KeypadFunction.AddressJumpers;
                    default: return KeypadFunction.KeyCode;
                }
            }
            set
            {
                // Since a raw value such as 7 already decodes as KeyCode, assigning KeyCode leaves
                // 7 in place instead of writing 0.
                if (KeypadFunction != value)
                {
                    switch (value)
                    {
                        case KeypadFunction.PIN: ConfigurationBytes[5].Value = 0x01; break;
                        case KeypadFunction.Id: ConfigurationBytes[5].Value = 0x02; break;
                        case KeypadFunction.AddressJumpers: ConfigurationBytes[5].Value = 0x03; break;
                        // KeyCode and any undefined value write 0.
                        default: ConfigurationBytes[5].Value = 0x00; break;
                    }
                }
            }
        }

        /// <summary>
        /// Whole byte at position 6.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Lock time after 5 attempts of entering Id on the keypad in Id mode.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000400)]
        public byte KeypadIdFunctionLockTime
        {
            get { return ConfigurationBytes[6].Value; }
            set
            {
                if (KeypadIdFunctionLockTime != value)
                {
                    ConfigurationBytes[6].Value = value;
                }
            }
        }

        /// <summary>
        /// Low seven bits of position 8; bit 7 is AdvancedFunction and is preserved by the setter.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Index of the schedule when PIN code is not required for identification in PIN mode (availabe in firmware v. 4.10 and higher).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public byte SupressPINScheduleIndex
        {
            get { return (byte)(ConfigurationBytes[8].Value & 0x7F); }
            set
            {
                if (SupressPINScheduleIndex != value)
                {
                    ConfigurationBytes[8].Value &= 0x80;
                    ConfigurationBytes[8].Value |= (byte)(value & 0x7F);
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x01 of position 9: a clear bit reads as true.
        /// </summary>
        [Category("Aperio interface")]
        [Description("Disables autodetection of MIFARE sector data reading.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000508)]
        public bool DisableAperioAutodetectionMifareSectorData
        {
            get { return (ConfigurationBytes[9].Value & 0x01) == 0x00; }
            set
            {
                if (DisableAperioAutodetectionMifareSectorData != value)
                {
                    if (value) ConfigurationBytes[9].Value &= 0xFE;
                    else ConfigurationBytes[9].Value |= 0x01;
                }
            }
        }

        /// <summary>
        /// Whole byte at position 10 holding codes 0 to 13; codes above 13 read as StandardWithWIO,
        /// the same as 0.
        /// </summary>
        [Category("Operating mode")]
        [Description("Device operating mode.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000407)]
        public OperatingMode OperatingMode
        {
            get
            {
                switch (ConfigurationBytes[10].Value)
                {
                    case 0: return SDK.ApsMiniPlus.OperatingMode.StandardWithWIO;
                    case 1: return SDK.ApsMiniPlus.OperatingMode.Wiegand26;
                    case 2: return SDK.ApsMiniPlus.OperatingMode.Wiegand42;
                    case 3: return SDK.ApsMiniPlus.OperatingMode.Wiegand32;
                    case 4: return SDK.ApsMiniPlus.OperatingMode.Wiegand44;
                    case 5: return SDK.ApsMiniPlus.OperatingMode.StandardWithEntryReader;
                    case 6: return SDK.ApsMiniPlus.OperatingMode.StandardWithExternalReader;
                    case 7: return SDK.ApsMiniPlus.OperatingMode.StandardWithWIOandIDSControlPulse;
                    case 8: return SDK.ApsMiniPlus.OperatingMode.StandardWithWIOandIDSControlStatus;
                    case 9: return SDK.ApsMiniPlus.OperatingMode.Wiegand26WithSync;
                    case 10: return SDK.ApsMiniPlus.OperatingMode.Wiegand42WithSync;
                    case 11: return SDK.ApsMiniPlus.OperatingMode.Wiegand32WithSync;
                    case 12: return SDK.ApsMiniPlus.OperatingMode.Wiegand44WithSync;
                    case 13: return SDK.ApsMiniPlus.OperatingMode.Wiegand56;
                    default: return SDK.ApsMiniPlus.OperatingMode.StandardWithWIO;
                }
            }
            set
            {
                // A raw code of, say, 20 reads as StandardWithWIO, so assigning StandardWithWIO
                // keeps 20 rather than writing 0.
                if (OperatingMode != value)
                {
                    switch (value)
                    {
                        case SDK.ApsMiniPlus.OperatingMode.Wiegand26: ConfigurationBytes[10].Value = 0x01; break;
                        case SDK.ApsMiniPlus.OperatingMode.Wiegand42: ConfigurationBytes[10].Value = 0x02; break;
                        case SDK.ApsMiniPlus.OperatingMode.Wiegand32: ConfigurationBytes[10].Value = 0x03; break;
                        case SDK.ApsMiniPlus.OperatingMode.Wiegand44: ConfigurationBytes[10].Value = 0x04; break;
                        case SDK.ApsMiniPlus.OperatingMode.StandardWithEntryReader: ConfigurationBytes[10].Value = 0x05; break;
                        case SDK.ApsMiniPlus.OperatingMode.StandardWithExternalReader: ConfigurationBytes[10].Value = 0x06; break;
                        case SDK.ApsMiniPlus.OperatingMode.StandardWithWIOandIDSControlPulse: ConfigurationBytes[10].Value = 0x07; break;
                        case SDK.ApsMiniPlus.OperatingMode.StandardWithWIOandIDSControlStatus: ConfigurationBytes[10].Value = 0x08; break;
                        case SDK.ApsMiniPlus.OperatingMode.Wiegand26WithSync: ConfigurationBytes[10].Value = 0x09; break;
                        case SDK.ApsMiniPlus.OperatingMode.Wiegand42WithSync: ConfigurationBytes[10].Value = 0x0A; break;
                        case SDK.ApsMiniPlus.OperatingMode.Wiegand32WithSync: ConfigurationBytes[10].Value = 0x0B; break;
                        case SDK.ApsMiniPlus.OperatingMode.Wiegand44WithSync: ConfigurationBytes[10].Value = 0x0C; break;
                        case SDK.ApsMiniPlus.OperatingMode.Wiegand56: ConfigurationBytes[10].Value = 0x0D; break;
                        // StandardWithWIO and any value without its own case write 0.
                        default: ConfigurationBytes[10].Value = 0x00; break;
                    }
                }
            }
        }

        /// <summary>
        /// Position 18 is an active-high bit mask: 0x01 Input1On, 0x02 Input1Off, 0x04 Input2On,
        /// 0x08 Input2Off, 0x10 Output1On, 0x20 Output1Off. Each event property sets or clears only
        /// its own bit.
        /// </summary>
        [Category("Events archive saving")]
        [Description("Enables or disables saving of the Input1On event.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000407)]
        public bool EventInput1OnEnabled
        {
            get { return (ConfigurationBytes[18].Value & 0x01) == 0x01; }
            set
            {
                if (EventInput1OnEnabled != value)
                {
                    if (value) ConfigurationBytes[18].Value |= 0x01;
                    else ConfigurationBytes[18].Value &= 0xFE;
                }
            }
        }

        /// <summary>
        /// Bit 0x02 of position 18; 0xFD clears only this bit.
        /// </summary>
        [Category("Events archive saving")]
        [Description("Enables or disables saving of the Input1Off event.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000407)]
        public bool EventInput1OffEnabled
        {
            get { return (ConfigurationBytes[18].Value & 0x02) == 0x02; }
            set
            {
                if (EventInput1OffEnabled != value)
                {
                    if (value) ConfigurationBytes[18].Value |= 0x02;
                    else ConfigurationBytes[18].Value &= 0xFD;
                }
            }
        }

        /// <summary>
        /// Bit 0x04 of position 18.
        /// </summary>
        [Category("Events archive saving")]
        [Description("Enables or disables saving of the Input2On event.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000407)]
        public bool EventInput2OnEnabled
        {
            get { return (ConfigurationBytes[18].Value & 0x04) == 0x04; }
            set
            {
                if (EventInput2OnEnabled != value)
                {
                    if (value) ConfigurationBytes[18].Value |= 0x04;
                    else ConfigurationBytes[18].Value &= 0xFB;
                }
            }
        }

        /// <summary>
        /// Bit 0x08 of position 18.
        /// </summary>
        [Category("Events archive saving")]
        [Description("Enables or disables saving of the Input2Off event.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000407)]
        public bool EventInput2OffEnabled
        {
            get { return (ConfigurationBytes[18].Value & 0x08) == 0x08; }
            set
            {
                if (EventInput2OffEnabled != value)
                {
                    if (value) ConfigurationBytes[18].Value |= 0x08;
                    else ConfigurationBytes[18].Value &= 0xF7;
                }
            }
        }

        /// <summary>
        /// Bit 0x10 of position 18.
        /// </summary>
        [Category("Events archive saving")]
        [Description("Enables or disables saving of the Output1On event.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000407)]
        public bool EventOutput1OnEnabled
        {
            get { return (ConfigurationBytes[18].Value & 0x10) == 0x10; }
            set
            {
                if (EventOutput1OnEnabled != value)
                {
                    if (value) ConfigurationBytes[18].Value |= 0x10;
                    else ConfigurationBytes[18].Value &= 0xEF;
                }
            }
        }

        /// <summary>
        /// Bit 0x20 of position 18.
        /// </summary>
        [Category("Events archive saving")]
        [Description("Enables or disables saving of the Output1Off event.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000407)]
        public bool EventOutput1OffEnabled
        {
            get { return (ConfigurationBytes[18].Value & 0x20) == 0x20; }
            set
            {
                if (EventOutput1OffEnabled != value)
                {
                    if (value) ConfigurationBytes[18].Value |= 0x20;
                    else ConfigurationBytes[18].Value &= 0xDF;
                }
            }
        }

        /// <summary>
        /// Whole byte at position 21, with no range check.
        /// </summary>
        [Category("Standard operating mode with IDS control behavior")]
        [Description("IDS control pulse width [100 ms].")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040D)]
        public byte IDSControlPulseWidth
        {
            get { return ConfigurationBytes[21].Value; }
            set
            {
                if (IDSControlPulseWidth != value)
                {
                    ConfigurationBytes[21].Value = value;
                }
            }
        }

        /// <summary>
        /// Whole byte at position 22, unlike the other schedule index properties, which use only
        /// seven bits of their byte.
        /// </summary>
        [Category("Standard operating mode with IDS control behavior")]
        [Description("Index of schedule, which determines, whether the PIN code entering is not required for disarming controlled IDS (availabe in firmware v. 5.04 and higher).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000504)]
        public byte IDSControlSuppressPINScheduleIndex
        {
            get { return ConfigurationBytes[22].Value; }
            set
            {
                if (IDSControlSuppressPINScheduleIndex != value)
                {
                    ConfigurationBytes[22].Value = value;
                }
            }
        }

        /// <summary>
        /// Reads position 23 through GetNearest, so any raw byte is snapped to Off or to one of the
        /// values 6, 8, 10 and 80; the setter stores the enum's numeric value directly.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Time [10 us] of the \"Output 1 overload detection blanking time\".")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000701)]
        public OutputOverloadBlankingFilter Output1OverloadDetectionBlankingTime
        {
            get { return GetNearest(ConfigurationBytes[23].Value); }
            set
            {
                // The comparison uses the snapped value: with a raw 7, which snaps to 6, assigning
                // the member whose value is 6 writes nothing and the 7 stays.
                if (Output1OverloadDetectionBlankingTime != value)
                {
                    ConfigurationBytes[23].Value = (byte)value;
                }
            }
        }

        /// <summary>
        /// Same scheme as Output1OverloadDetectionBlankingTime, on position 24.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Time [10 us] of the \"Output 2 overload detection blanking time\".")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000701)]
        public OutputOverloadBlankingFilter Output2OverloadDetectionBlankingTime
        {
            get { return GetNearest(ConfigurationBytes[24].Value); }
            set
            {
                if (Output2OverloadDetectionBlankingTime != value)
                {
                    ConfigurationBytes[24].Value = (byte)value;
                }
            }
        }

        /// <summary>
        /// Inverted bit 7 of position 25; the low seven bits of the same byte are
        /// UserIdFormat1StartIndex. A raw 0x80 therefore reads as disabled with start index 0.
        /// </summary>
        [Category("Id format")]
        [Description("User Id format 1 enabled")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000407)]
        public bool UserIdFormat1Enabled
        {
            get { return (ConfigurationBytes[25].Value & 0x80) == 0x00; }
            set
            {
                if (UserIdFormat1Enabled != value)
                {
                    if (value) ConfigurationBytes[25].Value &= 0x7F;
                    else ConfigurationBytes[25].Value |= 0x80;
                }
            }
        }

        /// <summary>
        /// Active-high bit 7 of position 26; the low seven bits are UserIdFormat1StopIndex. A raw
        /// 0x3F reads as not reversed with stop index 63.
        /// </summary>
        [Category("Id format")]
        [Description("User Id format 1 reverse data bytes.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000407)]
        public bool UserIdFormat1Reverse
        {
            get { return (ConfigurationBytes[26].Value & 0x80) == 0x80; }
            set
            {
                if (UserIdFormat1Reverse != value)
                {
                    if (value) ConfigurationBytes[26].Value |= 0x80;
                    else ConfigurationBytes[26].Value &= 0x7F;
                }
            }
        }

        /// <summary>
        /// Low seven bits of position 25; the enabled bit in bit 7 is preserved.
        /// </summary>
        [Category("Id format")]
        [Description("User Id format 1 reverse start index.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000407)]
        public byte UserIdFormat1StartIndex
        {
            get { return (byte)(ConfigurationBytes[25].Value & 0x7F); }
            set
            {
                if (UserIdFormat1StartIndex != value)
                {
                    ConfigurationBytes[25].Value &= 0x80;
                    ConfigurationBytes[25].Value |= (byte)(value & 0x7F);
                }
            }
        }

        /// <summary>
        /// Low seven bits of position 26; the reverse bit in bit 7 is preserved.
        /// </summary>
        [Category("Id format")]
        [Description("User Id format 1 reverse stop index.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000407)]
        public byte UserIdFormat1StopIndex
        {
            get { return (byte)(ConfigurationBytes[26].Value & 0x7F); }
            set
            {
                if (UserIdFormat1StopIndex != value)
                {
                    ConfigurationBytes[26].Value &= 0x80;
                    ConfigurationBytes[26].Value |= (byte)(value & 0x7F);
                }
            }
        }

        /// <summary>
        /// Format 2 uses positions 27 and 28 in the same layout as format 1 uses 25 and 26; bit 7
        /// of position 27 is inverted.
        /// </summary>
        [Category("Id format")]
        [Description("User Id format 2 enabled")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public bool UserIdFormat2Enabled
        {
            get { return (ConfigurationBytes[27].Value & 0x80) == 0x00; }
            set
            {
                if (UserIdFormat2Enabled != value)
                {
                    if (value) ConfigurationBytes[27].Value &= 0x7F;
                    else ConfigurationBytes[27].Value |= 0x80;
                }
            }
        }

        /// <summary>
        /// Active-high bit 7 of position 28.
        /// </summary>
        [Category("Id format")]
        [Description("User Id format 2 reverse data bytes.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public bool UserIdFormat2Reverse
        {
            get { return (ConfigurationBytes[28].Value & 0x80) == 0x80; }
            set
            {
                if (UserIdFormat2Reverse != value)
                {
                    if (value) ConfigurationBytes[28].Value |= 0x80;
                    else ConfigurationBytes[28].Value &= 0x7F;
                }
            }
        }

        /// <summary>
        /// Low seven bits of position 27.
        /// </summary>
        [Category("Id format")]
        [Description("User Id format 2 reverse start index.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public byte UserIdFormat2StartIndex
        {
            get { return (byte)(ConfigurationBytes[27].Value & 0x7F); }
            set
            {
                if (UserIdFormat2StartIndex != value)
                {
                    ConfigurationBytes[27].Value &= 0x80;
                    ConfigurationBytes[27].Value |= (byte)(value & 0x7F);
                }
            }
        }

        /// <summary>
        /// Low seven bits of position 28.
        /// </summary>
        [Category("Id format")]
        [Description("User Id format21 reverse stop index.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public byte UserIdFormat2StopIndex
        {
            get { return (byte)(ConfigurationBytes[28].Value & 0x7F); }
            set
            {
                if (UserIdFormat2StopIndex != value)
                {
                    ConfigurationBytes[28].Value &= 0x80;
                    ConfigurationBytes[28].Value |= (byte)(value & 0x7F);
                }
            }
        }

        /// <summary>
        /// Low nibble of position 29: 1 Bits24, 3 Bits32, 4 Bits44, 5 Bits64, and 2 or any other
        /// nibble Bits40. The high nibble holds the four EM crosspoint and mirroring flags.
        /// </summary>
        [Category("Id format")]
        [Description("EMmarin and RIF Id code length.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public EMIdLength RFID125kHzEMIdLength
        {
            get
            {
                switch (ConfigurationBytes[29].Value & 0x0F)
                {
                    case 1: return EMIdLength.Bits24;
                    case 3: return EMIdLength.Bits32;
                    case 4: return EMIdLength.Bits44;
                    case 5: return EMIdLength.Bits64;
                    default: return EMIdLength.Bits40;
                }
            }
            set
            {
                if (RFID125kHzEMIdLength != value)
                {
                    // Clears the nibble before the switch so that each case only needs an OR; for
                    // example 0x12 assigned Bits32 becomes 0x10 and then 0x13.
                    ConfigurationBytes[29].Value &= 0xF0;
                    switch (value)
                    {
                        case EMIdLength.Bits24: ConfigurationBytes[29].Value |= 0x01; break;
                        case EMIdLength.Bits32: ConfigurationBytes[29].Value |= 0x03; break;
                        case EMIdLength.Bits40: ConfigurationBytes[29].Value |= 0x02; break;
                        case EMIdLength.Bits44: ConfigurationBytes[29].Value |= 0x04; break;
                        case EMIdLength.Bits64: ConfigurationBytes[29].Value |= 0x05; break;
                        // Bits40 and undefined values both write 2.
                        default: ConfigurationBytes[29].Value |= 0x02; break;
                    }
                }
            }
        }

        /// <summary>
        /// Inverted bit 0x10 of position 29: a clear bit means crosspoint interpretation on. A raw
        /// 0x12 thus reads as Bits40 with crosspoint off and no mirroring.
        /// </summary>
        [Category("Id format")]
        [Description("Enable EMmarin Id crosspoint interpretation.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000506)]
        public bool RFID125kHzEMEnableCrosspointScramble
        {
            get { return (ConfigurationBytes[29].Value & 0x10) == 0x00; }
            set
            {
                if (RFID125kHzEMEnableCrosspointScramble != value)
                {
                    if (value) ConfigurationBytes[29].Value &= 0xEF;
                    else ConfigurationBytes[29].Value |= 0x10;
                }
            }
        }

        /// <summary>
        /// Active-high bit 0x20 of position 29.
        /// </summary>
        [Category("Id format")]
        [Description("Enable EMmarin Id single nibble bits mirroring.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000505)]
        public bool RFID125kHzEMEnableSingleNibbleBitsMirroring
        {
            get { return (ConfigurationBytes[29].Value & 0x20) == 0x20; }
            set
            {
                if (RFID125kHzEMEnableSingleNibbleBitsMirroring != value)
                {
                    if (value)
                        ConfigurationBytes[29].Value |= 0x20;
                    else
                        ConfigurationBytes[29].Value &= 0xDF;
                }
            }
        }

        /// <summary>
        /// Active-high bit 0x80 of position 29.
        /// </summary>
        [Category("Id format")]
        [Description("Enable EMmarin Id single byte nibbles mirroring.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000505)]
        public bool RFID125kHzEMEnableSingleByteNibblesMirroring
        {
            get { return (ConfigurationBytes[29].Value & 0x80) == 0x80; }
            set
            {
                if (RFID125kHzEMEnableSingleByteNibblesMirroring != value)
                {
                    if (value)
                        ConfigurationBytes[29].Value |= 0x80;
                    else
                        ConfigurationBytes[29].Value &= 0x7F;
                }
            }
        }

        /// <summary>
        /// Active-high bit 0x40 of position 29.
        /// </summary>
        [Category("Id format")]
        [Description("Enable EMmarin Id bytes mirroring.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000505)]
        public bool RFID125kHzEMEnableBytesMirroring
        {
            get { return (ConfigurationBytes[29].Value & 0x40) == 0x40; }
            set
            {
                if (RFID125kHzEMEnableBytesMirroring != value)
                {
                    if (value)
                        ConfigurationBytes[29].Value |= 0x40;
                    else
                        ConfigurationBytes[29].Value &= 0xBF;
                }
            }
        }

        /// <summary>
        /// Position 32 is an active-high bit mask of 125 kHz tag types: 0x01 EM, 0x02 Jablotron,
        /// 0x04 HID Prox.
        /// </summary>
        [Category("Id format")]
        [Description("Enable RFID 125kHz EMmarin Id reading.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000700)]
        public bool RFID125kHzEMmarinEnabled
        {
            get { return (ConfigurationBytes[32].Value & 0x01) == 0x01; }
            set
            {
                if (RFID125kHzEMmarinEnabled != value)
                {
                    if (value)
                        ConfigurationBytes[32].Value |= 0x01;
                    else
                        ConfigurationBytes[32].Value &= 0xFE;
                }
            }
        }

        /// <summary>
        /// Bit 0x02 of position 32.
        /// </summary>
        [Category("Id format")]
        [Description("Enable RFID 125kHz Jablotron Id reading.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000700)]
        public bool RFID125kHzJablotronEnabled
        {
            get { return (ConfigurationBytes[32].Value & 0x02) == 0x02; }
            set
            {
                if (RFID125kHzJablotronEnabled != value)
                {
                    if (value)
                        ConfigurationBytes[32].Value |= 0x02;
                    else
                        ConfigurationBytes[32].Value &= 0xFD;
                }
            }
        }

        /// <summary>
        /// Bit 0x04 of position 32.
        /// </summary>
        [Category("Id format")]
        [Description("Enable RFID HID Prox Id reading.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000700)]
        public bool RFID125kHzHIDProxEnabled
        {
            get { return (ConfigurationBytes[32].Value & 0x04) == 0x04; }
            set
            {
                if (RFID125kHzHIDProxEnabled != value)
                {
                    if (value)
                        ConfigurationBytes[32].Value |= 0x04;
                    else
                        ConfigurationBytes[32].Value &= 0xFB;
                }
            }
        }

        /// <summary>
        /// Position 33 stores an RFID_1356bit_UID_Formats value directly. A byte that names no
        /// member of the enum is overwritten with 0x03 during the read and LSB32Bits is returned,
        /// so reading can modify the configuration.
        /// </summary>
        [Category("Id format")]
        [Description("RFID 32bit UID format.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000700)]
        public RFID_1356bit_UID_Formats RFID1356MHz32bitUIDFormat
        {
            get
            {
                // Enum.IsDefined checks the cast value against the declared members; a combination
                // of members that is not itself declared also counts as undefined.
                if (Enum.IsDefined(typeof(RFID_1356bit_UID_Formats), (RFID_1356bit_UID_Formats)ConfigurationBytes[33].Value))
                {
                    return (RFID_1356bit_UID_Formats)ConfigurationBytes[33].Value;
                }
                else
                {
                    ConfigurationBytes[33].Value = 0x03;
                    return SDK.ApsMiniPlus.RFID_1356bit_UID_Formats.LSB32Bits;
                }
            }
            set
            {
                // After the getter's normalisation, assigning the fallback member to a byte that
                // held an undefined value writes nothing further.
                if (RFID1356MHz32bitUIDFormat != value)
                {
                    ConfigurationBytes[33].Value = (byte)value;
                }
            }
        }

        /// <summary>
        /// Same scheme as the 32-bit format, on position 34, with 0x09 and MSB56Bits as the
        /// fallback.
        /// </summary>
        [Category("Id format")]
        [Description("RFID 56bit UID format.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000700)]
        public RFID_1356bit_UID_Formats RFID1356MHz56bitUIDFormat
        {
            get
            {
                if (Enum.IsDefined(typeof(RFID_1356bit_UID_Formats), (RFID_1356bit_UID_Formats)ConfigurationBytes[34].Value))
                {
                    return (RFID_1356bit_UID_Formats)ConfigurationBytes[34].Value;
                }
                else
                {
                    ConfigurationBytes[34].Value = 0x09;
                    return SDK.ApsMiniPlus.RFID_1356bit_UID_Formats.MSB56Bits;
                }
            }
            set
            {
                if (RFID1356MHz56bitUIDFormat != value)
                {
                    ConfigurationBytes[34].Value = (byte)value;
                }
            }
        }

        /// <summary>
        /// Same scheme on position 35, with the same fallback as the 56-bit format.
        /// </summary>
        [Category("Id format")]
        [Description("NFC Tech Welbezo Mobile ID format.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000700)]
        public RFID_1356bit_UID_Formats NFCTFMobileIDFormat
        {
            get
            {
                if (Enum.IsDefined(typeof(RFID_1356bit_UID_Formats), (RFID_1356bit_UID_Formats)ConfigurationBytes[35].Value))
                {
                    return (RFID_1356bit_UID_Formats)ConfigurationBytes[35].Value;
                }
                else
                {
                    ConfigurationBytes[35].Value = 0x09;
                    return SDK.ApsMiniPlus.RFID_1356bit_UID_Formats.MSB56Bits;
                }
            }
            set
            {
                if (NFCTFMobileIDFormat != value)
                {
                    ConfigurationBytes[35].Value = (byte)value;
                }
            }
        }

        /// <summary>
        /// Whole byte at position 30.
        /// </summary>
        [Category("Online authorization")]
        [Description("")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public byte OnlineAuthorizationTimeout
        {
            get { return ConfigurationBytes[30].Value; }
            set
            {
                if (OnlineAuthorizationTimeout != value)
                {
                    ConfigurationBytes[30].Value = value;
                }
            }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// Backing field for Changed; only the Changed setter writes it.
        /// </summary>
        private bool _changed = false;

        #endregion

        #region Public properties

        /// <summary>
        /// Table of 48 entries created per instance by the property initializer. Properties reach
        /// an entry by its position in this array, while the data constructors and
        /// GetConfigurationBytesForCloudCommunication use each entry's Index, and the table is not
        /// ordered by that Index. The property is get-only, so the array cannot be replaced, but
        /// its entries can change.
        /// </summary>
        [Browsable(false)]
        public ConfigurationByte[] ConfigurationBytes { get; } = new ConfigurationByte[]
        {
            new ConfigurationByte(0x00, "Locking device release time", category: 4, sortOrder: 0, defaultValue: 5),                                           // 01 Locking device release time
            new ConfigurationByte(0x02, "Input 2 and IO port 3 function", category: 4, sortOrder: 0, defaultValue: 0x01),                                    // 03 Digital I/O function
            new ConfigurationByte(0x0A, "Locking device release behavior", category: 4, sortOrder: 0, defaultValue: 0x00),                                       // 11 Locking device release behavior
            new ConfigurationByte(0x24, "Locking device pulse control setting", category: 4, sortOrder: 0xF, defaultValue: 0x94),                               // 37 Locking device pulse control setting
            new ConfigurationByte(0x2B, "Input 1 function", category: 5, sortOrder: 0xA, defaultValue: 0x00),                                                   // 44 Input 1 function
            new ConfigurationByte(0x0C, "Keypad function", category: 4, sortOrder: 0, defaultValue: 0x00),                                                      // 13 Keypad function
            new ConfigurationByte(0x18, "Id keypad lock time", category: 4, sortOrder: 0, defaultValue: 0x00),                                                  // 25 Id keypad lock time
            new ConfigurationByte(0x1D, "Locking device permanent release schedule index", category: 4, sortOrder: 0xA, defaultValue: 0x00),                    // 30 Locking device permanent release schedule index
            new ConfigurationByte(0x1C, "Supress PIN and advanced function", category: 4, sortOrder: 0xA, defaultValue: 0x00),                                 // 29 Supress PIN and advanced function
            new ConfigurationByte(0x28, "Enable REX button when tamper, Aperio, ...", category: 5, sortOrder: 0xB, defaultValue: 0x00),                         // 41 Enable REX button when tamper, Aperio, ...
            new ConfigurationByte(0x0E, "Operating mode", category: 5, sortOrder: 0x9, defaultValue: 0x00),                                                    // 15 Operating mode
            new ConfigurationByte(0x01, "Access point open time", category: 4, sortOrder: 0, defaultValue: 20),                                                // 02 Access point open time
            new ConfigurationByte(0x03, "Tamper alert time", category: 4, sortOrder: 0, defaultValue: 30),                                                     // 04 Tamper alert time
            new ConfigurationByte(0x04, "Access point forced open alert time", category: 4, sortOrder: 0, defaultValue: 30),                                  // 05 Access point forced open alert time
            new ConfigurationByte(0x05, "Access point opened too long alert time", category: 4, sortOrder: 0, defaultValue: 0x00),                             // 06 Access point opened too long alert time
            new ConfigurationByte(0x22, "Timed anti-passback time", category: 5, sortOrder: 0, defaultValue: 0x00),                                             // 35 Timed anti-passback time
            new ConfigurationByte(0x23, "Card with alarm flag alert time", category: 5, sortOrder: 0, defaultValue: 0x00),                                      // 36 Card with alarm flag alert time
            new ConfigurationByte(0x4F, "Output overload alert time", category: 7, sortOrder: 0, defaultValue: 0x00),                                           // 80 Output overload alert time
            new ConfigurationByte(0x1F, "Enable or disable saving events", category: 4, sortOrder: 0x7, defaultValue: 0xFF),                                   // 32 Enable or disable saving events
            new ConfigurationByte(0x20, "Anti-passback alert time", category: 5, sortOrder: 0, defaultValue: 0x00),                                             // 33 Anti-passback alert time
            new ConfigurationByte(0x1E, "Anti-passback setting", category: 5, sortOrder: 0, defaultValue: 0xFF),                                               // 31 Anti-passback setting
            new ConfigurationByte(0x15, "IDS control pulse width", category: 4, sortOrder: 0xD, defaultValue: 0x0A),                                           // 22 IDS control pulse width
            new ConfigurationByte(0x25, "IDS control suppress PIN", category: 5, sortOrder: 0x04, defaultValue: 0x00),                                          // 38 IDS control suppress PIN
            new ConfigurationByte(0x64, "Output 1 overload blanking filter", category: 7, sortOrder: 0x01, defaultValue: 0x06),                                // 101 Output 1 overload blanking filter
            new ConfigurationByte(0x65, "Output 2 overload blanking filter", category: 7, sortOrder: 0x01, defaultValue: 0x06),                                // 102 Output 2 overload blanking filter
            new ConfigurationByte(0x16, "User Id format 1 first byte", category: 4, sortOrder: 0x07, defaultValue: 0x80),                                      // 23 User Id format 1 first byte
            new ConfigurationByte(0x17, "User Id format 1 second byte", category: 4, sortOrder: 0x07, defaultValue: 0x3F),                                     // 24 User Id format 1 second byte
            new ConfigurationByte(0x19, "User Id format 2 first byte", category: 4, sortOrder: 0x0A, defaultValue: 0x80),                                      // 26 User Id format 2 first byte
            new ConfigurationByte(0x1A, "User Id format 2 second byte", category: 4, sortOrder: 0x0A, defaultValue: 0x3F),                                     // 27 User Id format 2 second byte
            new ConfigurationByte(0x1B, "125 kHzEMmarin format", category: 4, sortOrder: 0x0A, defaultValue: 0x12),                                            // 28 Id format
            new ConfigurationByte(0x29, "Online authorization timeout", category: 5, sortOrder: 0xA, defaultValue: 0x08),                                     // 42 Online authorization
            new ConfigurationByte(0x2A, "Online authorization configuration", category: 5, sortOrder: 0xA, defaultValue: 0xFF),                                // 43 Unused
            new ConfigurationByte(0x4A, "125 kHz RFID enable ", category: 7, sortOrder: 0x00, defaultValue: 0xFF),                                            // 75 Enable 125 kHz RFID tags
            new ConfigurationByte(0x4B, "13.56 MHz RFID 32 bit ID format", category: 7, sortOrder: 0x00, defaultValue: 0x03),                                  // 76 13.56 MHz RFID 32bit ID format
            new ConfigurationByte(0x4C, "13.56 MHz RFID 56 bit ID format", category: 7, sortOrder: 0x00, defaultValue: 0x10),                                  // 77 13.56 MHz RFID 56bit ID format
            new ConfigurationByte(0x4D, "13.56 MHz NFC Tech Welbezo Mobile ID format", category: 7, sortOrder: 0x00, defaultValue: 0x09),                         // 78 13.56 MHz NFC Tech Welbezo Mobile ID format
            new ConfigurationByte(0x67, "Addresses count", category: 7, sortOrder: 0x02, defaultValue: 0x01),                                                  // 104 Addresses count
            new ConfigurationByte(0x6A, "Entry reader keypad function", category: 7, sortOrder: 0x04, defaultValue: 0x00),                                     // 107 Entry reader keypad function
            new ConfigurationByte(0x6B, "Entry reader keypad lock time", category: 7, sortOrder: 0x04, defaultValue: 0x00),                                    // 108 Entry reader keypad lock time
            new ConfigurationByte(0x6C, "Entry reader keypad suppress PIN shedule index", category: 7, sortOrder: 0x04, defaultValue: 0x00),                    // 109 Entry reader keypad suppress PIN shedule index
            new ConfigurationByte(0x6D, "Power save components", category: 7, sortOrder: 0x04, defaultValue: 0x71),                                           // 110 Power save component
            new ConfigurationByte(0x6E, "Power save wakeup triggers", category: 7, sortOrder: 0x04, defaultValue: 0x0F),                                       // 111 Power save wakeup trigger
            new ConfigurationByte(0x6F, "Power save idle time", category: 7, sortOrder: 0x04, defaultValue: 0x01),                                              // 112 Power save timeout
            new ConfigurationByte(0x70, "Ambient light sensor sensitivity", category: 7, sortOrder: 0x04, defaultValue: 0x02),                                  // 113 Ambient light sensor sensitivity
            new ConfigurationByte(0x71, "Output 2 function", category: 7, sortOrder: 0x05, defaultValue: 0x00),                                                // 114 Output 2 function
            new ConfigurationByte(0x72, "Output 2 pulse time", category: 7, sortOrder: 0x05, defaultValue: 0x02),                                              // 115 Output 2 pulse time
            new ConfigurationByte(0x73, "Output 2 function trigger key code", category: 7, sortOrder: 0x05, defaultValue: 0xFF),                               // 116 Output 2 function tirgger key code
            new ConfigurationByte(0x74, "Output 2 function response signal", category: 7, sortOrder: 0x05, defaultValue: 0x00),                                // 117 Output 2 function response signal
        };
        #endregion

        #region Constructors

        /// <summary>
        /// Subscribes to every byte's OnChanged so that later byte edits set Changed. The other
        /// constructors chain here first, so the subscriptions exist before they load any value.
        /// This constructor does not reset Changed.
        /// </summary>
        public Configuration()
        {
            foreach (ConfigurationByte configurationByte in ConfigurationBytes)
                configurationByte.OnChanged += ConfigurationByte_OnChanged;
        }

        /// <summary>
        /// Only REM54 and REM76 get a different start state, the AddressJumpers keypad function;
        /// the following Changed = false clears the dirty state this adjustment may cause.
        /// </summary>
        public Configuration(HardwareType hwType)
            : this()
        {
            if (hwType == HardwareType.REM54 || hwType == HardwareType.REM76)
                KeypadFunction = KeypadFunction.AddressJumpers;

            Changed = false;
        }

        /// <summary>
        /// Each row is (Index, Value). Rows are applied in order to the entry with a matching
        /// Index. Rows whose Index is not in the table are ignored, a repeated Index lets the later
        /// row win, and entries without a row keep their initial value.
        /// </summary>
        public Configuration(byte[,] data)
            : this()
        {
            // GetUpperBound(0) is inclusive, hence the <= test; columns beyond the second are
            // ignored.
            for (int i = 0; i <= data.GetUpperBound(0); i++)
            {
                foreach (ConfigurationByte configurationByte in ConfigurationBytes)
                    if (data[i, 0] == configurationByte.Index)
                    {
                        configurationByte.Value = data[i, 1];
                        // Stops at the first entry with that Index, so each row sets at most one
                        // entry.
                        break;
                    }
            }

            // Loading values sets Changed through the byte events, so it is cleared to make the
            // loaded state the baseline.
            Changed = false;
        }

        /// <summary>
        /// Same matching as the array constructor; dictionary keys are unique, so each Index is
        /// applied at most once, and keys not in the table are ignored.
        /// </summary>
        public Configuration(System.Collections.Generic.Dictionary<byte, byte> data)
            : this()
        {
            foreach (byte key in data.Keys)
            {
                foreach (ConfigurationByte configurationByte in ConfigurationBytes)
                    if (key == configurationByte.Index)
                    {
                        // Looks the value up again by key; the key came from Keys, so it is
                        // present.
                        configurationByte.Value = data[key];
                        break;
                    }
            }

            Changed = false;
        }


        #endregion

        #region Private methods
        /// <summary>
        /// Any byte's change marks the whole configuration. Because Changed raises OnChanged only
        /// on a false-to-true transition, a burst of byte edits raises OnChanged once until Changed
        /// is reset.
        /// </summary>
        private void ConfigurationByte_OnChanged(object sender, EventArgs e)
        {
            Changed = true;
        }
        #endregion

        #region Public static methods
        /// <summary>
        /// Maps a raw blanking-filter byte to the nearest of the values 6, 8, 10 and 80, treating
        /// 0x00 and 0xFF as Off. Both blanking-time getters use it.
        /// </summary>
        public static OutputOverloadBlankingFilter GetNearest(byte value)
        {
            if (value == 0x00 || value == 0xFF)
            {
                return OutputOverloadBlankingFilter.Off;
            }
            else
            {
                Dictionary<OutputOverloadBlankingFilter, decimal> distances = new Dictionary<OutputOverloadBlankingFilter, decimal>();
                // Distances are computed as int and stored as decimal; for example value 9 gives
                // 3, 1, 1 and 71.
                distances.Add((OutputOverloadBlankingFilter)6, Math.Abs(6 - value));
                distances.Add((OutputOverloadBlankingFilter)8, Math.Abs(8 - value));
                distances.Add((OutputOverloadBlankingFilter)10, Math.Abs(10 - value));
                distances.Add((OutputOverloadBlankingFilter)80, Math.Abs(80 - value));

                // OrderBy is a stable sort, so a tie goes to whichever pair the dictionary yields
                // first: value 9 ties between 8 and 10, and value 45 ties between 10 and 80 at 35.
                // Value 200 is nearest to 80.
                return distances.OrderBy(x => x.Value).First().Key;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Builds a text dump with one [Category] header per CategoryAttribute value followed by
        /// "Name = value" lines. Properties without a CategoryAttribute, such as Changed, Read and
        /// ConfigurationBytes, are left out.
        /// </summary>
        public string ToStringSpecial()
        {
            StringBuilder sb = new StringBuilder();

            Dictionary<string, List<string>> categorizedPropertyNames = new Dictionary<string, List<string>>();

            // Sorting by name first makes each category's list come out in name order, since names
            // are appended in this order.
            List<PropertyInfo> properties = GetType().GetProperties().OrderBy(x => x.Name).ToList();

            foreach (PropertyInfo property in properties)
            {
                object category = property.GetCustomAttribute(typeof(CategoryAttribute));

                if (category is CategoryAttribute)
                {
                    if (!categorizedPropertyNames.ContainsKey(((CategoryAttribute)category).Category))
                        categorizedPropertyNames.Add(((CategoryAttribute)category).Category, new List<string>());

                    categorizedPropertyNames[((CategoryAttribute)category).Category].Add(property.Name);
                }
            }

            // Categories are visited in key order.
            foreach (var kvp in categorizedPropertyNames.OrderBy(x => x.Key).ToDictionary(x => x.Key, y => y.Value))
            {
                sb.AppendLine("[" + kvp.Key + "]");

                // Each value goes through its getter and is formatted with its ToString, so
                // getters that normalise bytes (Input2Function and the RFID UID formats) can
                // change the configuration while it is printed.
                foreach (string propertyName in kvp.Value)
                    sb.AppendLine($"{propertyName} = {GetType().GetProperty(propertyName).GetValue(this, null)}");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns an N×2 array in table order, with the Index in column 0 and the Value in column
        /// 1. That is the shape the byte[,] constructor consumes, so passing the result back
        /// reproduces the values. Raw bytes are copied without going through any getter, so
        /// undefined codes are exported as they are.
        /// </summary>
        public byte[,] GetConfigurationBytesForCloudCommunication()
        {
            byte[,] configurationBytes = new byte[ConfigurationBytes.Length, 2];

            for (int i = 0; i < ConfigurationBytes.Length; i++)
            {
                configurationBytes[i, 0] = ConfigurationBytes[i].Index;
                configurationBytes[i, 1] = ConfigurationBytes[i].Value;
            }

            return configurationBytes;
        }

        /// <summary>
        /// Builds a preset by assigning nearly every property in turn on a parameterless instance,
        /// whose Changed is not reset afterwards. Only the keypad function and the operating mode
        /// depend on hardwareSubType, and both FactoryData lookups use address index 0.
        /// </summary>
        public static Configuration GetHitDefaultConfiguration(HardwareSubType hardwareSubType)
        {
            Configuration config = new Configuration();

            config.AccessPointForcedOpenAlertTime = 0;
            config.AccessPointOpenedTooLongAlertTime = 0;
            config.AntiPassbackAlertTime = 0;
            config.CardWithAlarmFlagAlertTime = 0;
            config.OutputOverloadAlertTime = 30;
            config.TamperAlertTime = 0;

            config.AccessPointOpenTime = 0;
            config.AcousticSignalLockingDeviceStatus = true;
            config.AdjustSummerTime = true;
            config.AdvancedFunction = false;
            config.AntiPassbackSetFlagMode = AntiPassbackSetFlagMode.AfterDoorOpen;
            config.AreaControlledAntiPassbackClearOppositeFlag = false;
            config.AreaControlledAntiPassbackEnabled = false;
            config.AreaControlledAntiPassbackOfflineEnabled = false;
            config.AreaControlledAntiPassbackOpenDoorAfterAlert = false;
            config.AreaControlledAntiPassbackSetOppositeFlagAfterAntiPassbackAlert = false;
            config.EnableREXButtonInTamperState = true;
            config.EntryReaderKeypadSupressPINScheduleIndex = 0x00;
            config.EntryReaderKeypadFunction = KeypadFunction.Id;
            config.EntryReaderKeypadIdFunctionLockTime = 30;
            // Subtypes with an internal bell keypad or reason keypad get KeyCode, all others Id.
            if ((FactoryData.BellKeypadInternalAvailable(hardwareSubType, 0x00)) || (FactoryData.ReasonKeypadInternalAvailable(hardwareSubType, 0x00)))
                config.KeypadFunction = KeypadFunction.KeyCode;
            else
                config.KeypadFunction = KeypadFunction.Id;
            config.KeypadIdFunctionLockTime = 30;
            config.OpticSignalLockingDeviceStatus = false;
            config.Output1OverloadDetectionBlankingTime = OutputOverloadBlankingFilter.ExtraLong;
            config.Output2OverloadDetectionBlankingTime = OutputOverloadBlankingFilter.ExtraLong;
            config.SupressPINScheduleIndex = 0x00;
            config.TimedAntiPassbackOpenDoorAfterAlert = false;
            config.TimedAntiPassbackResetTimerAfterIdReadOnExitReader = false;
            config.TimedAntiPassbackTime = 0;

            config.DisableAperioAutodetectionMifareSectorData = true;
            config.EventInput1OffEnabled = true;
            config.EventInput1OnEnabled = true;
            config.EventInput2OffEnabled = true;
            config.EventInput2OnEnabled = true;
            config.EventOutput1OffEnabled = true;
            config.EventOutput1OnEnabled = true;
            config.IDSControlPulseWidth = 20;
            config.IDSControlSuppressPINScheduleIndex = 0;
            // Input2DisableStatus, Input2Function, IOPort3DisableStatus and IOPort3Function all
            // live in position 1 but on separate bits, and each setter masks only its own bits, so
            // their assignment order does not matter.
            config.Input1Function = Input1Function.DoorContact;
            config.Input2DisableStatus = IOStatus.On;
            config.Input2Function = Input2Function.Tamper;
            config.IOPort3DisableStatus = IOStatus.On;
            config.IOPort3Function = IOPort3Function.Tamper;
            config.IOPort3RFID125kHzSynchronizationRole = MasterSlaveRole.Master;
            config.LockingDeviceControl = LockingDeviceControl.Direct;
            // Standard sets bit 7 of position 3, and the pulse width then rewrites only the low
            // seven bits, giving position 3 = 0x80 | 20 = 0x94.
            config.LockingDeviceMode = LockingDeviceMode.Standard;
            config.LockingDevicePermanentReleaseScheduleIndex = 0;
            config.LockingDevicePulseWidth = 20;
            config.LockingDeviceReleaseTime = 5;
            config.NFCTFMobileIDFormat = RFID_1356bit_UID_Formats.MSB56Bits;
            config.RFID125kHzEMEnableBytesMirroring = false;
            config.RFID125kHzEMEnableCrosspointScramble = false;
            config.RFID125kHzEMEnableSingleByteNibblesMirroring = false;
            config.RFID125kHzEMEnableSingleNibbleBitsMirroring = false;
            config.RFID125kHzEMIdLength = EMIdLength.Bits40;
            config.RFID125kHzEMmarinEnabled = true;
            config.RFID125kHzHIDProxEnabled = true;
            config.RFID125kHzJablotronEnabled = true;
            config.RFID1356MHz32bitUIDFormat = RFID_1356bit_UID_Formats.LSB32Bits;
            config.RFID1356MHz56bitUIDFormat = RFID_1356bit_UID_Formats.LSB56Bits;
            config.UserIdFormat1Enabled = false;
            config.UserIdFormat1Reverse = false;
            config.UserIdFormat1StartIndex = 0x00;
            config.UserIdFormat1StopIndex = 0x3F;
            config.UserIdFormat2Enabled = false;
            config.UserIdFormat2Reverse = false;
            config.UserIdFormat2StartIndex = 0x00;
            config.UserIdFormat2StopIndex = 0x3F;
            config.OnlineAuthorizationTimeout = 8;

            // Wiegand controller subtypes get the external reader mode, others StandardWithWIO.
            config.OperatingMode = (FactoryData.IsWiegandController(hardwareSubType, 0x00)) ? OperatingMode.StandardWithExternalReader : OperatingMode.StandardWithWIO;
            config.WiegandOutputModeInput2Control = WiegandOutputModeInput2Control.LedGreen;

            // PowerSaveComponent is a flags value stored in one byte, so these members are OR-ed
            // into a single mask.
            config.PowerSaveComponent = PowerSaveComponent.KeypadBacklight | PowerSaveComponent.KeypadFunction | PowerSaveComponent.Reader1356MHz | 
                                            PowerSaveComponent.Reader125KHz | PowerSaveComponent.LogoBacklight | PowerSaveComponent.Ledbar | PowerSaveComponent.LockBacklight;
            // The setter stores this mask bit-inverted in position 41.
            config.WakeupTrigger = WakeupTrigger.MediaDetected | WakeupTrigger.KeyPressed | WakeupTrigger.WiegandMediaRead | WakeupTrigger.WiegandKeyPressed;
            config.PowerSaveTimeout = PowerSaveTimeout.Off;
            config.AlsSensitivity = AlsSensitivity.AlsMiddle;
            config.Output2Function = Output2Function.Alarm;
            config.Output2PulseTime = 2;
            config.Output2FunctionTriggerKeyCode = 0xFF;
            config.Output2FunctionResponseSignal = Output2FunctionResponseSignal.None;

            return config;
        }

        /// <summary>
        /// Same preset as GetHitDefaultConfiguration, with only the power-save timeout changed.
        /// </summary>
        public static Configuration GetHitShadowDefaultConfiguration(HardwareSubType hardwareSubType)
        {
            Configuration config = GetHitDefaultConfiguration(hardwareSubType);

            config.PowerSaveTimeout = PowerSaveTimeout.After05seconds;

            return config;
        }

        /// <summary>
        /// Passes HardwareSubType.Unknown__, so the FactoryData lookups decide the keypad function
        /// and operating mode for that subtype.
        /// </summary>
        public static Configuration GetHitDefaultConfiguration()
        {
            return GetHitDefaultConfiguration(HardwareSubType.Unknown__);
        }

        /// <summary>
        /// The AvailableInFirmwareVersion overloads answer whether one enum choice can be offered
        /// for a firmware version and, in some overloads, a hardware subtype and address. Firmware
        /// versions are compared as plain uint values, and an enum value without a case throws
        /// NotImplementedException. Here both members are allowed from 0x400 on.
        /// </summary>
        public static bool AvailableInFirmwareVersion(LockingDeviceControl lockingDeviceControl, uint firmwareVersion)
        {
            switch (lockingDeviceControl)
            {
                case SDK.ApsMiniPlus.LockingDeviceControl.Direct:
                case SDK.ApsMiniPlus.LockingDeviceControl.Reverse:
                    return firmwareVersion >= 0x00000400;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Pulse needs firmware 0x40F or later and a hardware type from the listed REM types, and
        /// excludes the REM82MF_MTMBOX_ subtype even though REM82MF is listed. HoldingMagnet is
        /// left entirely to FactoryData.
        /// </summary>
        public static bool AvailableInFirmwareVersion(LockingDeviceMode lockingDeviceMode, uint firmwareVersion, HardwareSubType hardwareSubType)
        {
            HardwareType hardwareType = FactoryData.GetHardwareType(hardwareSubType);

            switch (lockingDeviceMode)
            {
                case SDK.ApsMiniPlus.LockingDeviceMode.Standard: return firmwareVersion >= 0x00000400;      // 1024
                case SDK.ApsMiniPlus.LockingDeviceMode.Pulse: return (firmwareVersion >= 0x0000040F) && hardwareSubType != HardwareSubType.REM82MF_MTMBOX_ && (hardwareType == HardwareType.REM53 || hardwareType == HardwareType.REM54 || hardwareType == HardwareType.REM55 || hardwareType == HardwareType.REM56 || hardwareType == HardwareType.REM57 || hardwareType == HardwareType.REM58 || hardwareType == HardwareType.REM59 || hardwareType == HardwareType.REM63 || hardwareType == HardwareType.REM64 || hardwareType == HardwareType.REM65 || hardwareType == HardwareType.REM66 || hardwareType == HardwareType.REM66MF || hardwareType == HardwareType.REM67 || hardwareType == HardwareType.REM67MF || hardwareType == HardwareType.REM73 || hardwareType == HardwareType.REM76 || hardwareType == HardwareType.REM78 || hardwareType == HardwareType.REM79 || hardwareType == HardwareType.REM80 || hardwareType == HardwareType.REM81 || hardwareType == HardwareType.REM82MF); // 1039
                case SDK.ApsMiniPlus.LockingDeviceMode.Toggle: return firmwareVersion >= 0x0000040A;         // 1034
                case SDK.ApsMiniPlus.LockingDeviceMode.HoldingMagnet: return FactoryData.Output1HoldingMagnetAvailable(hardwareSubType, firmwareVersion);
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// All three members defer to the same FactoryData check, so the answer does not depend on
        /// which function is asked for.
        /// </summary>
        public static bool AvailableInFirmwareVersion(Output2Function output2Function, uint firmwareVersion, HardwareSubType hardwareSubType)
        {
            HardwareType hardwareType = FactoryData.GetHardwareType(hardwareSubType);

            switch (output2Function)
            {
                case Output2Function.Alarm:
                case Output2Function.Alert:
                case Output2Function.CustomTrigger:
                    return FactoryData.Output2FunctionConfigurationAvailable(hardwareSubType, firmwareVersion);
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// REXButton needs a later firmware (0x50A) than DoorContact (0x400).
        /// </summary>
        public static bool AvailableInFirmwareVersion(Input1Function input1Function, uint firmwareVersion)
        {
            switch (input1Function)
            {
                case Input1Function.DoorContact: return firmwareVersion >= 0x00000400;
                case Input1Function.REXButton: return firmwareVersion >= 0x0000050A;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// HandleContact and REXButton share the lowest threshold; Tamper and Disable need later
        /// firmware.
        /// </summary>
        public static bool AvailableInFirmwareVersion(Input2Function input2Function, uint firmwareVersion)
        {
            switch (input2Function)
            {
                case Input2Function.REXButton:
                case Input2Function.HandleContact: return firmwareVersion >= 0x00000400;
                case Input2Function.Tamper: return firmwareVersion >= 0x00000500;
                case Input2Function.Disable: return firmwareVersion >= 0x00000508;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// REXButton and Disable need an input 3, Tamper accepts an input or output 3, and
        /// synchronisation also needs a 125 kHz reader at the given address. Each has its own
        /// minimum firmware, REXButton the highest at 0x705.
        /// </summary>
        public static bool AvailableInFirmwareVersion(IOPort3Function iOPort3Function, uint firmwareVersion, HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
        {
            switch (iOPort3Function)
            {
                case IOPort3Function.REXButton: return firmwareVersion >= 0x00000705 && FactoryData.Input3Available(hardwareSubType);
                case IOPort3Function.Tamper: return firmwareVersion >= 0x00000400 && (FactoryData.Input3Available(hardwareSubType) || FactoryData.Output3Available(hardwareSubType));
                case IOPort3Function.Disable: return firmwareVersion >= 0x00000508 && FactoryData.Input3Available(hardwareSubType);
                case IOPort3Function.SynchronizeRFID125kHz: return firmwareVersion >= 0x00000509 && (FactoryData.Input3Available(hardwareSubType) || FactoryData.Output3Available(hardwareSubType)) && FactoryData.Reader125kHzAvailable(hardwareSubType, zeroBasedAddressIndex);
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Master is tied to an available output 3 and Slave to an available input 3, both from
        /// 0x509.
        /// </summary>
        public static bool AvailableInFirmwareVersion(MasterSlaveRole masterSlaveRole, uint firmwareVersion, HardwareSubType hardwareSubType)
        {
            switch (masterSlaveRole)
            {
                case MasterSlaveRole.Master: return firmwareVersion >= 0x00000509 && FactoryData.Output3Available(hardwareSubType);
                case MasterSlaveRole.Slave: return firmwareVersion >= 0x00000509 && FactoryData.Input3Available(hardwareSubType);
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// LedGreen needs 0x601 or later, LedYellow 0x400.
        /// </summary>
        public static bool AvailableInFirmwareVersion(WiegandOutputModeInput2Control wiegandOutputModeInput2Control, uint firmwareVersion)
        {
            switch (wiegandOutputModeInput2Control)
            {
                case WiegandOutputModeInput2Control.LedYellow: return firmwareVersion >= 0x00000400;
                case WiegandOutputModeInput2Control.LedGreen: return firmwareVersion >= 0x00000601;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Ignores the filter value; every member shares the 0x701 threshold.
        /// </summary>
        public static bool AvailableInFirmwareVersion(OutputOverloadBlankingFilter outputOverloadBlankingFilter, uint firmwareVersion)
        {
            return firmwareVersion >= 0x00000701;
        }

        /// <summary>
        /// Ignores the format value; see the three-argument overload for per-format rules.
        /// </summary>
        public static bool AvailableInFirmwareVersion(RFID_1356bit_UID_Formats rFID_1356bit_UID_Formats, uint firmwareVersion)
        {
            return firmwareVersion >= 0x00000700;
        }

        /// <summary>
        /// Ignores the mode value; both modes share the 0x500 threshold.
        /// </summary>
        public static bool AvailableInFirmwareVersion(AntiPassbackSetFlagMode antiPassbackSetFlagMode, uint firmwareVersion)
        {
            return firmwareVersion >= 0x00000500;
        }

        /// <summary>
        /// IDS control modes are limited to REM78 within the closed firmware range 0x40D to 0x50A.
        /// Plain Wiegand modes, Wiegand56 included, need a 125 kHz reader at the address, while the
        /// sync variants accept either reader type.
        /// </summary>
        public static bool AvailableInFirmwareVersion(OperatingMode operatingMode, uint firmwareVersion, HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
        {
            HardwareType hardwareType = FactoryData.GetHardwareType(hardwareSubType);

            switch (operatingMode)
            {
                case OperatingMode.StandardWithWIO: return firmwareVersion >= 0x00000400 && !FactoryData.IsWiegandController(hardwareSubType, zeroBasedAddressIndex);
                case OperatingMode.StandardWithEntryReader: return firmwareVersion >= 0x0000040D && FactoryData.EntryReaderConnectionAvailable(hardwareSubType, zeroBasedAddressIndex);
                case OperatingMode.StandardWithExternalReader: return firmwareVersion >= 0x0000040D && FactoryData.ExternalReaderConnectionAvailable(hardwareSubType, zeroBasedAddressIndex);
                case OperatingMode.StandardWithWIOandIDSControlPulse:
                case OperatingMode.StandardWithWIOandIDSControlStatus: return (firmwareVersion >= 0x0000040D && firmwareVersion <= 0x0000050A && hardwareType == HardwareType.REM78);
                case OperatingMode.Wiegand26:
                case OperatingMode.Wiegand32:
                case OperatingMode.Wiegand42:
                case OperatingMode.Wiegand44:
                case OperatingMode.Wiegand56: return firmwareVersion >= 0x00000407 && FactoryData.Reader125kHzAvailable(hardwareSubType, zeroBasedAddressIndex);
                case OperatingMode.Wiegand26WithSync:
                case OperatingMode.Wiegand32WithSync:
                case OperatingMode.Wiegand42WithSync:
                case OperatingMode.Wiegand44WithSync: return firmwareVersion >= 0x0000040D && (FactoryData.Reader125kHzAvailable(hardwareSubType, zeroBasedAddressIndex) || FactoryData.Reader1356MHzAvailable(hardwareSubType, zeroBasedAddressIndex));
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Ignores the keypad value; all functions share the 0x400 threshold.
        /// </summary>
        public static bool AvailableInFirmwareVersion(KeypadFunction keypadFunction, uint firmwareVersion)
        {
            return firmwareVersion >= 0x00000400;
        }

        /// <summary>
        /// Bits24, Bits32 and Bits40 need only a 125 kHz reader; Bits44 also requires DEM31
        /// hardware, and Bits64 is never offered.
        /// </summary>
        public static bool AvailableInFirmwareVersion(EMIdLength eMIdLength, uint firmwareVersion, HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
        {
            HardwareType hardwareType = FactoryData.GetHardwareType(hardwareSubType);
            switch (eMIdLength)
            {
                case EMIdLength.Bits24: return firmwareVersion >= 0x0000040A && FactoryData.Reader125kHzAvailable(hardwareSubType, zeroBasedAddressIndex);
                case EMIdLength.Bits32: return firmwareVersion >= 0x0000040A && FactoryData.Reader125kHzAvailable(hardwareSubType, zeroBasedAddressIndex);
                case EMIdLength.Bits40: return firmwareVersion >= 0x0000040A && FactoryData.Reader125kHzAvailable(hardwareSubType, zeroBasedAddressIndex);
                case EMIdLength.Bits44: return firmwareVersion >= 0x0000040A && FactoryData.Reader125kHzAvailable(hardwareSubType, zeroBasedAddressIndex) && FactoryData.GetHardwareType(hardwareSubType) == HardwareType.DEM31;
                case EMIdLength.Bits64: return false;
                default: throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Firmware-only variant of the MasterSlaveRole check, without the input 3 and output 3
        /// conditions.
        /// </summary>
        public static bool AvailableInFirmwareVersion(MasterSlaveRole masterSlaveRole, uint firmwareVersion)
        {
            return firmwareVersion >= 0x00000509;
        }

        /// <summary>
        /// From 0x700 on, availability comes from the RFID1356MHzUIDFormatAvailability attributes
        /// on the enum member: the first attribute whose Format equals formatType decides through
        /// Allowed, and a member with no matching attribute is unavailable.
        /// </summary>
        public static bool AvailableInFirmwareVersion(RFID_1356bit_UID_Formats format, RFID1356MHzUIDFormat formatType, uint firmwareVersion)
        {
            if (firmwareVersion < 0x00000700) return false;

            Type type = format.GetType();
            // GetMember looks up the ToString name, so format must be a named member of the enum
            // for memberInfo[0] to exist.
            MemberInfo[] memberInfo = type.GetMember(format.ToString());
            IEnumerable<RFID1356MHzUIDFormatAvailability> attributes = memberInfo[0].GetCustomAttributes(typeof(RFID1356MHzUIDFormatAvailability), false).Cast<RFID1356MHzUIDFormatAvailability>();

            foreach (RFID1356MHzUIDFormatAvailability attribute in attributes)
            {
                if (attribute.Format == formatType)
                {
                    return attribute.Allowed;
                }
            }

            return false;
        }

        /// <summary>
        /// Raises OnChanged with this object as sender; the null-conditional call does nothing when
        /// nobody subscribed. Only the Changed setter calls it, on a false-to-true transition.
        /// </summary>
        protected void On_Changed()
        {
            OnChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Decides whether a setting applies to a device. The property is looked up by name,
        /// rejected when the firmware is below its MinFWVersionAvailability, and then checked
        /// against hardware rules. An unknown name or a property without the attribute (such as
        /// Changed or Read) throws ArgumentException; an attributed property without a case throws
        /// NotImplementedException.
        /// </summary>
        public static bool IsPropertyAvailable(string propertyName, uint firmwareVersion, HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
        {
            Type type = typeof(Configuration);
            // Linear search over the public properties with a case-sensitive name match.
            PropertyInfo[] properties = type.GetProperties();

            foreach (PropertyInfo property in properties)
            {
                if (property.Name == propertyName)
                {
                    Attribute fwAvailability = property.GetCustomAttribute(typeof(MinFWVersionAvailability));

                    if (fwAvailability is MinFWVersionAvailability)
                    {
                        // Example: AddressesCount has minimum 0x702, so firmware 0x701 returns
                        // false here before any hardware check.
                        if (firmwareVersion < ((MinFWVersionAvailability)fwAvailability).FWVersionUint32)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        throw new ArgumentException("Attribute \"MinFWVersionAvailability\" is not defined for property \"" + propertyName + "\".");
                    }

                    switch (propertyName)
                    {
                        case nameof(OpticSignalLockingDeviceStatus):
                        case nameof(AccessPointForcedOpenAlertTime):
                        case nameof(AccessPointOpenedTooLongAlertTime):
                        case nameof(AcousticSignalLockingDeviceStatus):
                        case nameof(AntiPassbackAlertTime):
                        case nameof(AntiPassbackSetFlagMode):
                        case nameof(AreaControlledAntiPassbackClearOppositeFlag):
                        case nameof(AreaControlledAntiPassbackEnabled):
                        case nameof(AreaControlledAntiPassbackOfflineEnabled):
                        case nameof(AreaControlledAntiPassbackOpenDoorAfterAlert):
                        case nameof(AreaControlledAntiPassbackSetOppositeFlagAfterAntiPassbackAlert):
                        case nameof(CardWithAlarmFlagAlertTime):
                        case nameof(EnableREXButtonInTamperState):
                        case nameof(EventInput1OffEnabled):
                        case nameof(EventInput2OffEnabled):
                        case nameof(EventInput1OnEnabled):
                        case nameof(EventInput2OnEnabled):
                        case nameof(EventOutput1OffEnabled):
                        case nameof(EventOutput1OnEnabled):
                        case nameof(AccessPointOpenTime):
                        case nameof(TimedAntiPassbackOpenDoorAfterAlert):
                        case nameof(TimedAntiPassbackResetTimerAfterIdReadOnExitReader):
                        case nameof(TamperAlertTime):
                        case nameof(TimedAntiPassbackTime):
                        case nameof(AdjustSummerTime):
                        case nameof(Input2DisableStatus):
                        case nameof(OutputOverloadAlertTime):
                        case nameof(Output1OverloadDetectionBlankingTime):
                        case nameof(Output2OverloadDetectionBlankingTime):
                            // These general settings are hidden on hardware where FactoryData
                            // reports an addresses-count setting for address 0, whatever address
                            // is being asked about.
                            return !FactoryData.AddressesCountSettingAvailable(hardwareSubType, 0);

                        // Same rule as the group above.
                        case nameof(OnlineAuthorizationTimeout):
                        case nameof(LockingDevicePulseWidth):
                            return !FactoryData.AddressesCountSettingAvailable(hardwareSubType, 0);

                        // Shown whenever the firmware minimum is met.
                        case nameof(WiegandOutputModeInput2Control):
                            return true;

                        case nameof(AdvancedFunction):
                            // && binds tighter than ||, so each clause pairs its hardware with
                            // address 0, and DEM31 also needs firmware 0x40C or later. Example:
                            // WGD46__ at address 1 returns false.
                            if (FactoryData.GetHardwareType(hardwareSubType) == HardwareType.RRF12 && zeroBasedAddressIndex == 0
                                || hardwareSubType == HardwareSubType.ABA46__ && zeroBasedAddressIndex == 0
                                || hardwareSubType == HardwareSubType.ABA46V24__ && zeroBasedAddressIndex == 0
                                || hardwareSubType == HardwareSubType.ABA46__IP && zeroBasedAddressIndex == 0
                                || hardwareSubType == HardwareSubType.ABA46V24__IP && zeroBasedAddressIndex == 0
                                || hardwareSubType == HardwareSubType.WGD46__ && zeroBasedAddressIndex == 0
                                || hardwareSubType == HardwareSubType.WGD46V24__ && zeroBasedAddressIndex == 0
                                || hardwareSubType == HardwareSubType.WGD46__IP && zeroBasedAddressIndex == 0
                                || hardwareSubType == HardwareSubType.WGD46V24__IP && zeroBasedAddressIndex == 0
                                || FactoryData.GetHardwareType(hardwareSubType) == HardwareType.DEM31 && zeroBasedAddressIndex == 0 && !(firmwareVersion < 0x0000040C))
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        // The keypad settings follow keypad presence at the given address.
                        case nameof(KeypadFunction):
                        case nameof(SupressPINScheduleIndex):
                        case nameof(KeypadIdFunctionLockTime):
                            return FactoryData.KeypadAvailable(hardwareSubType, zeroBasedAddressIndex);

                        // The IDS control settings defer to FactoryData with the firmware version.
                        case nameof(IDSControlPulseWidth):
                        case nameof(IDSControlSuppressPINScheduleIndex):
                            return FactoryData.IDSControlAvailable(hardwareSubType, firmwareVersion);

                        // Both IO port 3 settings need an input 3 or an output 3.
                        case nameof(IOPort3Function):
                        case nameof(IOPort3DisableStatus):
                            return FactoryData.Input3Available(hardwareSubType) || FactoryData.Output3Available(hardwareSubType);

                        // The synchronisation role needs a 125 kHz reader and an input 3 or output
                        // 3.
                        case nameof(IOPort3RFID125kHzSynchronizationRole):
                            return FactoryData.Reader125kHzAvailable(hardwareSubType, zeroBasedAddressIndex) && (FactoryData.Input3Available(hardwareSubType) || FactoryData.Output3Available(hardwareSubType));

                        case nameof(LockingDeviceMode):
                        case nameof(LockingDevicePermanentReleaseScheduleIndex):
                            return true;

                        // On hardware with an addresses-count setting, only address index 0
                        // exposes the operating mode; elsewhere every address does.
                        case nameof(OperatingMode):
                            if (FactoryData.AddressesCountSettingAvailable(hardwareSubType, 0))
                            {
                                return zeroBasedAddressIndex == 0;
                            }
                            else
                            {
                                return true;
                            }

                        case nameof(LockingDeviceReleaseTime):
                            return true;

                        case nameof(WakeupTrigger):
                        case nameof(PowerSaveComponent):
                        case nameof(PowerSaveTimeout):
                            return FactoryData.PowerSaveFunctionAvailable(hardwareSubType, firmwareVersion, zeroBasedAddressIndex);

                        // Same address rule as OperatingMode.
                        case nameof(LockingDeviceControl):
                            if (FactoryData.AddressesCountSettingAvailable(hardwareSubType, 0))
                            {
                                return zeroBasedAddressIndex == 0;
                            }
                            else
                            {
                                return true;
                            }

                        // Hidden on hardware with an addresses-count setting, like the general
                        // group above.
                        case nameof(Input1Function):
                        case nameof(Input2Function):
                            return !FactoryData.AddressesCountSettingAvailable(hardwareSubType, 0);

                        // Format 1 applies only to hardware for which IsWgdOrAbaV24 or
                        // IsWgdOrAbaV12 holds and that is a Wiegand controller at this address.
                        case nameof(UserIdFormat1Enabled):
                        case nameof(UserIdFormat1Reverse):
                        case nameof(UserIdFormat1StartIndex):
                        case nameof(UserIdFormat1StopIndex):
                            return (FactoryData.IsWgdOrAbaV24(hardwareSubType) || FactoryData.IsWgdOrAbaV12(hardwareSubType)) && FactoryData.IsWiegandController(hardwareSubType, zeroBasedAddressIndex);
                        // Format 2 applies only to devices with an entry or external reader
                        // connection at this address for which neither IsWgdOrAbaV24 nor
                        // IsWgdOrAbaV12 holds, so the two formats never apply to the same
                        // hardware.
                        case nameof(UserIdFormat2Enabled):
                        case nameof(UserIdFormat2Reverse):
                        case nameof(UserIdFormat2StartIndex):
                        case nameof(UserIdFormat2StopIndex):
                            return (FactoryData.EntryReaderConnectionAvailable(hardwareSubType, zeroBasedAddressIndex) || FactoryData.ExternalReaderConnectionAvailable(hardwareSubType, zeroBasedAddressIndex)) && !FactoryData.IsWgdOrAbaV24(hardwareSubType) && !FactoryData.IsWgdOrAbaV12(hardwareSubType);

                        // All 125 kHz tag settings follow the presence of a 125 kHz reader at the
                        // address.
                        case nameof(RFID125kHzEMIdLength):
                        case nameof(RFID125kHzEMEnableCrosspointScramble):
                        case nameof(RFID125kHzEMEnableSingleNibbleBitsMirroring):
                        case nameof(RFID125kHzEMEnableSingleByteNibblesMirroring):
                        case nameof(RFID125kHzEMEnableBytesMirroring):
                        case nameof(RFID125kHzEMmarinEnabled):
                        case nameof(RFID125kHzHIDProxEnabled):
                        case nameof(RFID125kHzJablotronEnabled):
                            return FactoryData.Reader125kHzAvailable(hardwareSubType, zeroBasedAddressIndex);

                        // All 13.56 MHz format settings follow the presence of a 13.56 MHz reader
                        // at the address.
                        case nameof(RFID1356MHz32bitUIDFormat):
                        case nameof(RFID1356MHz56bitUIDFormat):
                        case nameof(NFCTFMobileIDFormat):
                            return FactoryData.Reader1356MHzAvailable(hardwareSubType, zeroBasedAddressIndex);

                        case nameof(AlsSensitivity):
                            return FactoryData.AlsSensorAvailable(hardwareSubType, firmwareVersion, zeroBasedAddressIndex);

                        case nameof(EntryReaderKeypadFunction):
                            return FactoryData.EntryReaderKeypadFunctionAvailable(hardwareSubType, firmwareVersion, zeroBasedAddressIndex);

                        case nameof(EntryReaderKeypadIdFunctionLockTime):
                            return FactoryData.EntryReaderKeypadIdFunctionLockTimeAvailable(hardwareSubType, firmwareVersion, zeroBasedAddressIndex);
                        case nameof(EntryReaderKeypadSupressPINScheduleIndex):
                            return FactoryData.EntryReaderKeypadSupressPINScheduleIndexAvailable(hardwareSubType, firmwareVersion, zeroBasedAddressIndex);
                        case nameof(Output2Function):
                        case nameof(Output2PulseTime):
                        case nameof(Output2FunctionTriggerKeyCode):
                        case nameof(Output2FunctionResponseSignal):
                            return FactoryData.Output2FunctionConfigurationAvailable(hardwareSubType, firmwareVersion);
                        case nameof(DisableAperioAutodetectionMifareSectorData):
                            return FactoryData.AperioInterfaceAvailable(hardwareSubType);

                        // AddressesCount checks the requested address, unlike the index-0 checks
                        // above.
                        case nameof(AddressesCount):
                            return FactoryData.AddressesCountSettingAvailable(hardwareSubType, zeroBasedAddressIndex);

                        default: throw new NotImplementedException();
                    }
                }
            }

            // Reached only when no public property has the given name.
            throw new ArgumentException($"Property \"{propertyName}\" is not a member of the \"ApsMiniPlus.Configuration\" class.");
        }

        /// <summary>
        /// Like IsPropertyAvailable, but the answer also depends on the current value of another
        /// property. Only Input2DisableStatus driven by Input2Function and IOPort3DisableStatus
        /// driven by IOPort3Function are handled; any other pairing throws NotImplementedException.
        /// masterPropertyValue is unboxed to the master's enum, so it must be a boxed value of that
        /// enum type.
        /// </summary>
        public static bool IsDependentPropertyAvailable(string masterPropertyName, object masterPropertyValue, string propertyName, uint firmwareVersion, HardwareSubType hardwareSubType, byte zeroBasedAddressIndex)
        {
            Type type = typeof(Configuration);
            PropertyInfo[] properties = type.GetProperties();

            foreach (PropertyInfo property in properties)
            {
                if (property.Name == propertyName)
                {
                    Attribute fwAvailability = property.GetCustomAttribute(typeof(MinFWVersionAvailability));

                    if (fwAvailability is MinFWVersionAvailability)
                    {
                        if (firmwareVersion < ((MinFWVersionAvailability)fwAvailability).FWVersionUint32)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        throw new ArgumentException("Attribute \"MinFWVersionAvailability\" is not defined for property \"" + propertyName + "\".");
                    }

                    switch (propertyName)
                    {
                        case nameof(Input2DisableStatus):
                            switch (masterPropertyName)
                            {
                                case nameof(Input2Function):
                                    // On hardware with an addresses-count setting the status is
                                    // hidden whatever the function.
                                    if (FactoryData.AddressesCountSettingAvailable(hardwareSubType, 0))
                                    {
                                        return false;
                                    }
                                    // From 0x705 the status applies to every input 2 function;
                                    // below it only Disable has a status. Example: firmware 0x600
                                    // with Tamper returns false and with Disable true.
                                    if (firmwareVersion >= 0x00000705)
                                    {
                                        switch ((Input2Function)masterPropertyValue)
                                        {
                                            case SDK.ApsMiniPlus.Input2Function.Tamper:
                                            case SDK.ApsMiniPlus.Input2Function.Disable:
                                            case SDK.ApsMiniPlus.Input2Function.REXButton:
                                            case SDK.ApsMiniPlus.Input2Function.HandleContact:
                                                return true;
                                            default: throw new NotImplementedException();
                                        }
                                    }
                                    else
                                    {
                                        switch ((Input2Function)masterPropertyValue)
                                        {
                                            case SDK.ApsMiniPlus.Input2Function.HandleContact:
                                            case SDK.ApsMiniPlus.Input2Function.Tamper:
                                            case SDK.ApsMiniPlus.Input2Function.REXButton:
                                                return false;
                                            case SDK.ApsMiniPlus.Input2Function.Disable:
                                                return true;
                                            default: throw new NotImplementedException();
                                        }
                                    }
                                default: throw new NotImplementedException();
                            }
                        case nameof(IOPort3DisableStatus):
                            switch (masterPropertyName)
                            {
                                case nameof(IOPort3Function):
                                    // Without an input 3 the status is hidden whatever the
                                    // function.
                                    if (!FactoryData.Input3Available(hardwareSubType)) return false;

                                    // From 0x705 every function but synchronisation shows a
                                    // status; below it only Disable and synchronisation do.
                                    if (firmwareVersion >= 0x00000705)
                                    {
                                        switch ((IOPort3Function)masterPropertyValue)
                                        {
                                            case SDK.ApsMiniPlus.IOPort3Function.Tamper:
                                            case SDK.ApsMiniPlus.IOPort3Function.Disable:
                                            case SDK.ApsMiniPlus.IOPort3Function.REXButton:
                                                return true;
                                            case SDK.ApsMiniPlus.IOPort3Function.SynchronizeRFID125kHz:
                                                return false;
                                            default: throw new NotImplementedException();
                                        }
                                    }
                                    else
                                    {
                                        switch ((IOPort3Function)masterPropertyValue)
                                        {
                                            case SDK.ApsMiniPlus.IOPort3Function.Disable:
                                            case SDK.ApsMiniPlus.IOPort3Function.SynchronizeRFID125kHz:
                                                return true;
                                            case SDK.ApsMiniPlus.IOPort3Function.Tamper:
                                            case SDK.ApsMiniPlus.IOPort3Function.REXButton:
                                                return false;
                                            default: throw new NotImplementedException();
                                        }
                                    }
                                default: throw new NotImplementedException();
                            }
                        default: throw new NotImplementedException();
                    }
                }
            }

            throw new ArgumentException($"Property \"{propertyName}\" is not a member of the \"ApsMiniPlus.Configuration\" class.");
        }
        #endregion
        #region Public methods SDK v2.2+ (new fw v. 7.00) or minor fixes

        #region Public fields (HW indpendet configuration - minor changes)

        /// <summary>
        /// Whole byte at position 36. The setter compares the raw byte, which for a plain byte
        /// gives the same result as comparing the getter.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Addresses count.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000702)]     // from 1794 some new settings
        public byte AddressesCount
        {
            get { return ConfigurationBytes[36].Value; }
            set
            {
                if (ConfigurationBytes[36].Value != value)
                {
                    ConfigurationBytes[36].Value = value;
                }
            }
        }
        #endregion
        #region Public fields (HW dependent configuration - minor changes)

        /// <summary>
        /// Same encoding as KeypadFunction, on position 37: 1 PIN, 2 Id, 3 AddressJumpers, anything
        /// else KeyCode.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Entry reader keypad function.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000704)]     // from 1796 some new settings
        public KeypadFunction EntryReaderKeypadFunction
        {
            get
            {
                switch (ConfigurationBytes[37].Value)
                {
                    case 1: return KeypadFunction.PIN;
                    case 2: return KeypadFunction.Id;
                    case 3: return KeypadFunction.AddressJumpers;
                    default: return KeypadFunction.KeyCode;
                }
            }
            set
            {
                if (EntryReaderKeypadFunction != value)
                {
                    switch (value)
                    {
                        case KeypadFunction.PIN: ConfigurationBytes[37].Value = 0x01; break;
                        case KeypadFunction.Id: ConfigurationBytes[37].Value = 0x02; break;
                        case KeypadFunction.AddressJumpers: ConfigurationBytes[37].Value = 0x03; break;
                        // KeyCode and any undefined value write 0.
                        default: ConfigurationBytes[37].Value = 0x00; break;
                    }
                }
            }
        }

        /// <summary>
        /// Whole byte at position 38.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Lock time after 5 attempts of entering Id on the entry reader's keypad in Id mode.")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000704)]     // from 1796 some new settings
        public byte EntryReaderKeypadIdFunctionLockTime
        {
            get { return ConfigurationBytes[38].Value; }
            set
            {
                if (EntryReaderKeypadIdFunctionLockTime != value)
                {
                    ConfigurationBytes[38].Value = value;
                }
            }
        }

        /// <summary>
        /// Low seven bits of position 39; bit 7 is preserved by the setter.
        /// </summary>
        [Category("Standard operating mode behavior")]
        [Description("Index of the schedule when PIN code is not required for identification in PIN mode (availabe in firmware v. 4.10 and higher).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x0000040A)]
        public byte EntryReaderKeypadSupressPINScheduleIndex
        {
            get { return (byte)(ConfigurationBytes[39].Value & 0x7F); }
            set
            {
                if (EntryReaderKeypadSupressPINScheduleIndex != value)
                {
                    ConfigurationBytes[39].Value &= 0x80;
                    ConfigurationBytes[39].Value |= (byte)(value & 0x7F);
                }
            }
        }

        /// <summary>
        /// Position 40 holds the flag mask as it is, with no validation, so any byte value reads
        /// back unchanged.
        /// </summary>
        [Category("Power saving")]
        [Description("Gets or sets the components which will be turned off in the sleep mode(selected device types, fw 7.04 and higher).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000704)]     // from 1796 some new settings
        public PowerSaveComponent PowerSaveComponent
        {
            get { return (PowerSaveComponent)ConfigurationBytes[40].Value; }
            set
            {
                if (PowerSaveComponent != value)
                {
                    ConfigurationBytes[40].Value = (byte)value;
                }
            }
        }

        /// <summary>
        /// Stored inverted: the getter complements the byte and the setter complements the value,
        /// so a set bit in the stored byte means that trigger is off. Example: raw 0x0F reads as
        /// the flag value 0xF0, and assigning 0xF0 writes 0x0F back.
        /// </summary>
        [Category("Power saving")]
        [Description("Gets or sets the wakeup trigger setting (selected device types, fw 7.04 and higher).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000704)]     // from 1796 some new settings
        public WakeupTrigger WakeupTrigger
        {
            // ~ promotes the byte to int (~0x0F is -16); the (byte) cast keeps the low eight bits,
            // 0xF0, before the enum cast.
            get { return (WakeupTrigger)(byte)~ConfigurationBytes[41].Value; }
            set
            {
                if (WakeupTrigger != value)
                {
                    // The inner cast turns the enum into a byte; ~ yields an int, and the outer
                    // cast keeps its low eight bits.
                    ConfigurationBytes[41].Value = (byte)~(byte)value;
                }
            }
        }

        /// <summary>
        /// Position 42 cast directly to the enum, with no validation.
        /// </summary>
        [Category("Power saving")]
        [Description("Gets or sets the powersave timeout setting (selected device types, fw 7.04 and higher).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000704)]     // from 1796 some new settings
        public PowerSaveTimeout PowerSaveTimeout
        {
            get { return (PowerSaveTimeout)ConfigurationBytes[42].Value; }
            set
            {
                if (PowerSaveTimeout != value)
                {
                    ConfigurationBytes[42].Value = (byte)value;
                }
            }
        }

        /// <summary>
        /// Position 43 cast directly to the enum, with no validation.
        /// </summary>
        [Category("Power saving")]
        [Description("Gets or sets the ambient light sensitivity setting (selected device types, fw 7.04 and higher).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000704)]     // from 1796 some new settings
        public AlsSensitivity AlsSensitivity
        {
            get { return (AlsSensitivity)ConfigurationBytes[43].Value; }
            set
            {
                if (AlsSensitivity != value)
                {
                    ConfigurationBytes[43].Value = (byte)value;
                }
            }
        }

        /// <summary>
        /// Position 44. An undefined code reads as Alarm without rewriting the byte, and the setter
        /// writes on every assignment, even when the value is unchanged.
        /// </summary>
        [Category("Output 2")]
        [Description("Gets or sets the output 2 function (fw version 7.05 or higher).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000705)]     // from 1797 some new settings
        public Output2Function Output2Function
        {
            get
            {
                if (Enum.IsDefined(typeof(Output2Function), ConfigurationBytes[44].Value))
                    return (Output2Function)ConfigurationBytes[44].Value;
                else
                    return Output2Function.Alarm;
            }
            set => ConfigurationBytes[44].Value = (byte)value;
        }

        /// <summary>
        /// Whole byte at position 45, written on every assignment.
        /// </summary>
        [Category("Output 2")]
        [Description("Gets or sets the output 2 pulse time [s] (fw version 7.05 or higher).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000705)]     // from 1797 some new settings
        public byte Output2PulseTime
        {
            get => ConfigurationBytes[45].Value;
            set => ConfigurationBytes[45].Value = value;
        }

        /// <summary>
        /// Whole byte at position 46, written on every assignment; GetHitDefaultConfiguration sets
        /// it to 0xFF.
        /// </summary>
        [Category("Output 2")]
        [Description("Gets or sets the output 2 function trigger key code (fw version 7.05 or higher).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000705)]     // from 1797 some new settings
        public byte Output2FunctionTriggerKeyCode
        {
            get => ConfigurationBytes[46].Value;
            set => ConfigurationBytes[46].Value = value;
        }

        /// <summary>
        /// Position 47 cast directly to and from the enum, with no validation and no change check.
        /// </summary>
        [Category("Output 2")]
        [Description("Gets or sets the output 2 function trigger key code (fw version 7.05 or higher).")]
        [MinFWVersionAvailability(FWVersionUint32 = 0x00000705)]     // from 1797 some new settings
        public Output2FunctionResponseSignal Output2FunctionResponseSignal
        {
            get => (Output2FunctionResponseSignal)ConfigurationBytes[47].Value;
            set => ConfigurationBytes[47].Value = (byte)value;
        }

        #endregion

        #endregion
    }
}

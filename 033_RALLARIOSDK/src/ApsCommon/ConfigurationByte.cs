/*
 * Models one configuration byte slot: an index, a name, a value and the firmware versions that
 * support it. Writing Value marks the byte as read and, if the value differs, sets Changed.
 * Changed raises OnChanged only on a false-to-true transition, so whatever clears Changed re-arms
 * the event. AvailableInVersion lets callers filter bytes by the connected firmware or bootloader
 * version.
 */
using System;

namespace RALLARIO.SDK.ApsCommon {
  public class ConfigurationByte : IChanged {
    public bool Changed {
      get {
        return _changed;
      }
      set {
        // Only a real transition is handled, so repeated Changed = true calls raise OnChanged once
        // until the flag is reset to false, and clearing the flag never raises the event.
        if (_changed != value) {
          _changed = value;

          if (_changed)
            On_Changed();
        }
      }
    }
    private bool _changed = false;

    public byte Index {
      get {
        return _index;
      }
    }
    private byte _index = 0;

    internal bool Read { get; set; } = false;

    public byte MinVersionMajor { get; } = 0;

    public byte MinVersionMinor { get; } = 0;

    public bool AvailableInBootloader { get; } = false;

    public string Name {
      get {
        return _name;
      }
    }
    private string _name = String.Empty;

    public byte Value {
      get {
        return _value;
      }
      set {
        Read = true; // allow SaveConfiguration to save the config byte once user has interacted with it

        // Read is set even when the same value is written again, so such a write still makes the
        // byte eligible for saving but leaves Changed alone.
        if (_value != value) {
          _value = value;
          Changed = true;
        }
      }
    }
    private byte _value = 0;

    public ConfigurationByte(byte index, string name, byte minVersionMajor, byte minVersionMinor, bool availableInBootloader) {
      _index = index;
      _name = name;
      MinVersionMajor = minVersionMajor;
      MinVersionMinor = minVersionMinor;
      AvailableInBootloader = availableInBootloader;
    }

    public ConfigurationByte(byte index, string name, byte minVersionMajor, byte minVersionMinor, byte defaultValue,  bool availableInBootloader) : this(index, name, minVersionMajor, minVersionMinor, availableInBootloader) {
      _value = defaultValue;
      AvailableInBootloader = availableInBootloader;
    }

    /// <summary>
    /// For configuration bytes: category and sortOrder are the major and minor firmware version the
    /// byte appears in (4.0 to 7.5 in the configuration table); not available in the bootloader.
    /// </summary>
    public ConfigurationByte(byte index, string name, byte category, byte sortOrder, byte defaultValue) : this(index, name, category, sortOrder, defaultValue, false) {
    }

    public virtual bool AvailableInVersion(byte major, byte minor) {
      // Major version 0 stands for the bootloader, where only the bootloader flag decides and
      // minor is ignored.
      if (major == 0) { // bootloader
        return AvailableInBootloader;
      } else {
        // Compares major first, then minor: with a minimum of 4.2, version 4.1 gives false, while
        // 4.2, 4.9 and 5.0 give true.
        if (MinVersionMajor < major)
          return true;
        else if (MinVersionMajor > major)
          return false;
        else
          return (MinVersionMinor <= minor);
      }
    }

    public event EventHandler OnChanged;

    protected void On_Changed() {
      OnChanged?.Invoke(this, EventArgs.Empty);
    }
  }
}

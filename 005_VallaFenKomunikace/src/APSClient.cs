/*
 * Wraps a text socket that talks to an access controller, where every frame is a string of hex
 * byte pairs ending in CR LF. Outgoing frames are built from the controller's hardware address, a
 * command code and hex-encoded arguments. Incoming frames go through SocketReceivedData, which
 * parses the hex, fills the cached status arrays according to the frame type in byte 0, and then
 * raises the matching event. Register* calls remember what was requested so SocketConnected can
 * send those requests again on every reconnect. Controller must be set before connecting or
 * sending anything, because nearly every frame starts with ControllerHWAddress.
 */
using VallaFen.Core;
using System;
using System.Globalization;
using System.Threading;

namespace VallaFen.Komunikace
{
  public class APSClient
  {
    /// <summary>
    /// Flags set by the Register* methods, even while disconnected, so that SocketConnected
    /// re-sends those subscriptions after each connect.
    /// </summary>
    private bool _doRegisterEvents;
    private bool _doRegisterACS;
    private bool _doRegisterIDS;
    private bool _doRegisterRegisters;
    private bool _doRegisterTimers;
    private bool _doRegisterGroupCounters;
    private bool _doRegisterUserCounters;
    private bool _doRegisterServiceInfoI;
    private APSClientSocket _clientSocket = new APSClientSocket();
    private byte _firmwareVersion;
    /// <summary>
    /// Payload caches for frame types 3, 6, 5 and 4. Data byte i of a frame is stored at index i,
    /// and the arrays are reused across frames, so bytes not present in a later frame keep their
    /// old values.
    /// </summary>
    private byte[] _acs = new byte[256];
    private byte[] _ids = new byte[256];
    private byte[] _timers = new byte[256];
    private byte[] _registers = new byte[256];
    /// <summary>
    /// 16-bit counters. Type 9 and 11 frames fill slots 0-63 and type 10 and 12 frames fill slots
    /// 64-127.
    /// </summary>
    private int[] _groupCounters = new int[128];
    private int[] _userCounters = new int[128];
    private IDController _controller;
    /// <summary>
    /// Filled in the constructors with 64 readers and 8 power supplies. Their Status is refreshed
    /// from each type 3 frame.
    /// </summary>
    private NetworkModule[] _readers = new NetworkModule[64];
    private ControllerModule _controllerModule;
    private PowerSupply[] _powerSuppliers = new PowerSupply[8];
    private ModuleMemorySize _moduleSize = ModuleMemorySize.MemorySizeUnknown;
    private int _cardsCount;
    private int _eventsCount;
    private DateTime _productionDate = DateTime.MinValue;
    private long _serialNumber;

    public event APSClient.VisDataChangedHandler ACSChanged;

    public event APSClient.VisDataChangedHandler IDSChanged;

    public event APSClient.EventReceivedHandler EventReceived;

    public event APSClient.VisDataChangedHandler TimersChanged;

    public event APSClient.VisDataChangedHandler RegistersChanged;

    public event APSClient.VisDataIntChangedHandler GroupCountersChanged;

    public event APSClient.VisDataIntChangedHandler UserCountersChanged;

    private event APSClient.CardFlagsLoadHandler _cardFlagsLoaded;

    /// <summary>
    /// Subscribing also calls RegisterServiceInfoI, which sends the request when connected and
    /// marks it for replay on reconnect. Unsubscribing does not clear that flag.
    /// </summary>
    public event APSClient.CardFlagsLoadHandler CardFlagsLoaded
    {
      add
      {
        this.RegisterServiceInfoI();
        this._cardFlagsLoaded += value;
      }
      remove
      {
        this._cardFlagsLoaded -= value;
      }
    }

    public event APSClient.MsgHandler ServerConnected;

    public event APSClient.MsgHandler ServerDisconnected;

    public event APSClient.MsgHandler ServerError;

    public event APSClient.MsgHandler AccessDataUploaded;

    public event APSClient.MsgHandler SystemMessageReceived;

    public event APSClient.ParamReceivedHandler ParamReceived;

    public NetworkModule[] Readers
    {
      get
      {
        return this._readers;
      }
    }

    public ControllerModule ControllerModule
    {
      get
      {
        return this._controllerModule;
      }
    }

    public PowerSupply[] PowerSuppliers
    {
      get
      {
        return this._powerSuppliers;
      }
    }

    public string ServerIPAddress
    {
      get
      {
        return this._clientSocket.ServerIPAddress;
      }
      set
      {
        this._clientSocket.ServerIPAddress = value;
      }
    }

    public int ServerIPPort
    {
      get
      {
        return this._clientSocket.ServerIPPort;
      }
      set
      {
        this._clientSocket.ServerIPPort = value;
      }
    }

    public byte ControllerHWAddress
    {
      // Throws NullReferenceException while Controller is null. The cast keeps only the low byte
      // of HWAddress.
      get
      {
        return (byte) this._controller.HWAddress;
      }
    }

    public IDController Controller
    {
      get
      {
        return this._controller;
      }
      set
      {
        this._controller = value;
      }
    }

    public bool Active
    {
      get
      {
        return this._clientSocket.SocketConnected;
      }
      set
      {
        // Both branches reset the firmware version, so it stays 0 until the next type 8
        // configuration reply. The wait loop polls in 50 ms sleeps until at least 150 ms have
        // passed, so the pause lasts about 150 to 200 ms.
        try
        {
          this._firmwareVersion = (byte) 0;
          // On disconnect the "00FF" frame is sent while the socket is still open, and then the
          // socket is closed. On connect the socket is opened first and "00FE" is sent after the
          // pause.
          if (!value)
          {
            this._clientSocket.sendData("00FF\r\n");
            DateTime now = DateTime.Now;
            for (DateTime index = DateTime.Now.AddMilliseconds(150.0); now < index; now = DateTime.Now)
              Thread.Sleep(50);
            this._clientSocket.SocketConnected = value;
          }
          else
          {
            this._clientSocket.SocketConnected = value;
            DateTime now = DateTime.Now;
            for (DateTime index = DateTime.Now.AddMilliseconds(150.0); now < index; now = DateTime.Now)
              Thread.Sleep(50);
            this._clientSocket.sendData("00FE\r\n");
          }
        }
        catch
        {
          throw;
        }
      }
    }

    public byte FirmwareVersion
    {
      get
      {
        return this._firmwareVersion;
      }
    }

    public ModuleMemorySize ModuleSize
    {
      get
      {
        return this._moduleSize;
      }
    }

    public APSClient()
    {
      this._clientSocket.DataReceived += new APSClientSocket.DataReceivedHandler(this.SocketReceivedData);
      this._clientSocket.ConnectionError += new APSClientSocket.MsgHandler(this.SocketError);
      this._clientSocket.ServerConnected += new APSClientSocket.MsgHandler(this.SocketConnected);
      this._clientSocket.ServerDisconnected += new APSClientSocket.MsgHandler(this.SocketDisconnected);
      // Readers get addresses 1 to 64 and names Reader1 to Reader64. Power supplies get addresses
      // 71 to 78 and names PSU1 to PSU8.
      for (int index = 0; index < this._readers.Length; ++index)
        this._readers[index] = new NetworkModule((byte) (index + 1), "Reader" + (index + 1).ToString(), this);
      for (int index = 0; index < this._powerSuppliers.Length; ++index)
        this._powerSuppliers[index] = new PowerSupply(this, (byte) (index + 71), "PSU" + (index + 1).ToString());
      this._controllerModule = new ControllerModule(this);
    }

    /// <summary>
    /// Same wiring as the parameterless constructor, with the server endpoint set first.
    /// </summary>
    public APSClient(string serverIPAddress, int serverIPPort)
    {
      this._clientSocket.ServerIPAddress = serverIPAddress;
      this._clientSocket.ServerIPPort = serverIPPort;
      this._clientSocket.DataReceived += new APSClientSocket.DataReceivedHandler(this.SocketReceivedData);
      this._clientSocket.ConnectionError += new APSClientSocket.MsgHandler(this.SocketError);
      this._clientSocket.ServerConnected += new APSClientSocket.MsgHandler(this.SocketConnected);
      this._clientSocket.ServerDisconnected += new APSClientSocket.MsgHandler(this.SocketDisconnected);
      for (int index = 0; index < this._readers.Length; ++index)
        this._readers[index] = new NetworkModule((byte) (index + 1), "Reader" + (index + 1).ToString(), this);
      for (int index = 0; index < this._powerSuppliers.Length; ++index)
        this._powerSuppliers[index] = new PowerSupply(this, (byte) (index + 71), "PSU" + (index + 1).ToString());
      this._controllerModule = new ControllerModule(this);
    }

    /// <summary>
    /// RegisterCardsUpload and RegisterServiceInfoII are always sent. The other subscriptions go
    /// out only if their flag was set earlier. A configuration-bytes request and a 19-byte EEPROM
    /// read from address 0 follow, and their replies reach SocketReceivedData as type 8 frames.
    /// ServerConnected is raised only after all these requests have been sent.
    /// </summary>
    private void SocketConnected(object sender, string message)
    {
      this.RegisterCardsUpload();
      this.RegisterServiceInfoII();
      if (this._doRegisterEvents)
        this.RegisterEvents();
      if (this._doRegisterACS)
        this.RegisterACS();
      if (this._doRegisterIDS)
        this.RegisterIDS();
      if (this._doRegisterRegisters)
        this.RegisterRegisters();
      if (this._doRegisterTimers)
        this.RegisterTimers();
      if (this._doRegisterGroupCounters)
        this.RegisterGroupCounters();
      if (this._doRegisterUserCounters)
        this.RegisterUserCounters();
      if (this._doRegisterServiceInfoI)
        this.RegisterServiceInfoI();
      this.GetCfgBytes();
      this.GetEEpromData((byte) 0, (byte) 19);
      if (this.ServerConnected == null)
        return;
      this.ServerConnected((object) this, message);
    }

    private void SocketDisconnected(object sender, string message)
    {
      if (this.ServerDisconnected == null)
        return;
      this.ServerDisconnected((object) this, message);
    }

    private void SocketError(object sender, string message)
    {
      if (this.ServerError == null)
        return;
      this.ServerError((object) this, message);
    }

    /// <summary>
    /// Parses the line two hex characters at a time into packet, where byte 0 is the frame type and
    /// byte 1 the address. A trailing odd character is ignored, input past 256 bytes is dropped,
    /// and a non-hex pair makes byte.Parse throw FormatException. Unfilled bytes of packet stay 0.
    /// </summary>
    private void SocketReceivedData(object sender, string data)
    {
      string str = "";
      byte[] packet = new byte[256];
      int byteIndex = 0;
      for (int charIndex = 0; charIndex + 1 < data.Length; byteIndex = byteIndex + 1, charIndex += 2)
      {
        str = "";
        str += data[charIndex].ToString();
        str += data[charIndex + 1].ToString();
        if (byteIndex > (int) byte.MaxValue)
          break;
        packet[byteIndex] = byte.Parse(str, NumberStyles.HexNumber);
        // Data bytes start at index 2 and are copied into the cache for the frame type while
        // parsing, so cache index = byteIndex - 2.
        if (byteIndex > 1)
        {
          switch (packet[0])
          {
            case (byte) 3:
              this._acs[byteIndex - 2] = packet[byteIndex];
              continue;
            case (byte) 4:
              this._registers[byteIndex - 2] = packet[byteIndex];
              continue;
            case (byte) 5:
              this._timers[byteIndex - 2] = packet[byteIndex];
              continue;
            case (byte) 6:
              this._ids[byteIndex - 2] = packet[byteIndex];
              continue;
            // Counters are little-endian pairs. For byteIndex 2 the else branch sets counter 0 to
            // packet[2]. For byteIndex 3 the high byte packet[3] << 8 is ORed into counter 0, so
            // bytes 34 12 give 0x1234.
            case (byte) 9:
              if ((byteIndex - 2 + 1) % 2 == 0)
                this._groupCounters[(byteIndex - 2) / 2] |= (int) packet[byteIndex] << 8;
              else
                this._groupCounters[(byteIndex - 2 + 1) / 2] = (int) packet[byteIndex];
              continue;
            case (byte) 10:
              // Same pairing as type 9, offset by 64. Bytes at byteIndex 130 and above would land
              // past slot 127 and are skipped.
              if ((byteIndex - 2) / 2 + 64 >= this._groupCounters.Length)
                continue;
              if (byteIndex % 2 == 0)
                this._groupCounters[(byteIndex - 2 + 1) / 2 + 64] = (int) packet[byteIndex];
              else
                this._groupCounters[(byteIndex - 2) / 2 + 64] = this._groupCounters[(byteIndex - 2) / 2 + 64] | (int) packet[byteIndex] << 8;
              continue;
            case (byte) 11:
              if ((byteIndex - 2 + 1) % 2 == 0)
                this._userCounters[(byteIndex - 2) / 2] |= (int) packet[byteIndex] << 8;
              else
                this._userCounters[(byteIndex - 2 + 1) / 2] = (int) packet[byteIndex];
              continue;
            case (byte) 12:
              if ((byteIndex - 2) / 2 + 64 >= this._userCounters.Length)
                continue;
              if (byteIndex % 2 == 0)
                this._userCounters[(byteIndex - 2 + 1) / 2 + 64] = (int) packet[byteIndex];
              else
                this._userCounters[(byteIndex - 2) / 2 + 64] = this._userCounters[(byteIndex - 2) / 2 + 64] | (int) packet[byteIndex] << 8;
              continue;
            default:
              continue;
          }
        }
      }
      // Events are raised only after the whole line has been parsed, so handlers see the complete
      // cache.
      switch (packet[0])
      {
        case (byte) 1:
          // Type 1 frames are handled only when byte 1 matches the configured controller address.
          if ((int) packet[1] != (int) this._controller.HWAddress)
            break;
          if ((int) packet[15] == 253 && (int) packet[17] == 3 && this.AccessDataUploaded != null)
            this.AccessDataUploaded((object) this, VallaFen.Utils.KomText.Manager.psUploadDone);
          if (this.EventReceived == null)
            break;
          this.EventReceived((object) this, new RawMCAEvent(packet));
          break;
        case (byte) 3:
          // The controller module receives the whole ACS cache. Reader n (0-based) takes bytes n+8
          // and n+72, so reader 63 uses 71 and 135. Power supply n takes byte 136+n.
          this._controllerModule.Status = this._acs;
          for (int index = 0; index < this._readers.Length; ++index)
            this._readers[index].Status = new byte[2]
            {
              this._acs[index + 8],
              this._acs[index + 64 + 8]
            };
          for (int index = 0; index < this._powerSuppliers.Length; ++index)
            this._powerSuppliers[index].Status = this._acs[index + 136];
          if (this.ACSChanged == null)
            break;
          this.ACSChanged((object) this, this._acs);
          break;
        case (byte) 4:
          if (this.RegistersChanged == null)
            break;
          this.RegistersChanged((object) this, this._registers);
          break;
        case (byte) 5:
          if (this.TimersChanged == null)
            break;
          this.TimersChanged((object) this, this._timers);
          break;
        case (byte) 6:
          if (this.IDSChanged == null)
            break;
          this.IDSChanged((object) this, this._ids);
          break;
        case (byte) 7:
          // Card flags are passed on only when byte 2 is 136, with the arguments built from offset
          // 3.
          if (packet[2] != (byte) 136 || this._cardFlagsLoaded == null)
            break;
          CardFlagsLoadEventArgs flagsArgs = new CardFlagsLoadEventArgs(packet, 3);
          this._cardFlagsLoaded((object) this, flagsArgs);
          break;
        case (byte) 8:
          // Byte 2 of 117 (0x75) matches the code sent by GetCfgBytes. Firmware is at byte 43,
          // memory size code at byte 50, and card and event counts are little-endian at 51-52 and
          // 53-54. For example, 0x10 and 0x02 give 16 + 2*256 = 528.
          if (packet[2] == (byte) 117)
          {
            this._firmwareVersion = packet[43];
            switch (packet[50])
            {
              case 0:
                this._moduleSize = ModuleMemorySize.MemorySize256KB;
                break;
              case 1:
                this._moduleSize = ModuleMemorySize.MemorySize1024KB;
                break;
              default:
                this._moduleSize = ModuleMemorySize.MemorySizeUnknown;
                break;
            }
            string memorySize = "unknown";
            // The size text is reported only when the firmware version is above 190. Otherwise it
            // stays "unknown" even if the size code was recognised.
            if (this._moduleSize == ModuleMemorySize.MemorySize256KB && (int) this._firmwareVersion > 190)
              memorySize = "256 KB";
            else if (this._moduleSize == ModuleMemorySize.MemorySize1024KB && (int) this._firmwareVersion > 190)
              memorySize = "1 MB";
            this._cardsCount = (int) packet[51] + (int) packet[52] * 256;
            this._eventsCount = (int) packet[53] + (int) packet[54] * 256;
            str = "Firmware version: " + this._firmwareVersion.ToString();
            if (this.SystemMessageReceived != null)
              this.SystemMessageReceived((object) this, str);
            str = "Memory size: " + memorySize;
            if (this.SystemMessageReceived != null)
              this.SystemMessageReceived((object) this, str);
            str = "Cards count: " + this._cardsCount.ToString();
            if (this.SystemMessageReceived != null)
              this.SystemMessageReceived((object) this, str);
            str = "Events count: " + this._eventsCount.ToString();
            if (this.SystemMessageReceived != null)
              this.SystemMessageReceived((object) this, str);
          }
          // Byte 2 of 137 (0x89) matches the code sent by GetEEpromData. Byte 3 echoes the start
          // address, byte 4 the length, and the EEPROM contents start at byte 5.
          if (packet[2] == (byte) 137)
          {
            byte startAddress = packet[3];
            byte length = packet[4];
            byte[] eepromData = new byte[packet.Length - 4];
            str = "";
            for (int index2 = 0; index2 < data.Length && index2 < eepromData.Length; ++index2)
            {
              eepromData[index2] = packet[index2 + 4];
              str += eepromData[index2].ToString("X2");
            }
            str = string.Format("EEPROM data, start address: {0} data: {1}", (object) startAddress, (object) str);
            // The date is built from bytes 7-9 as year 2000+b7, month b8 and day b9. An invalid
            // combination, such as the zero bytes of an unset date, makes the constructor throw.
            // The catch reports NOT SET and stores the current time.
            if ((int) length >= 10)
            {
              try
              {
                this._productionDate = new DateTime(2000 + (int) packet[7], (int) packet[8], (int) packet[9]);
                str = "Production date: " + this._productionDate.ToLongDateString();
              }
              catch
              {
                str = "Production date: NOT SET";
                this._productionDate = DateTime.Now;
              }
              if (this.SystemMessageReceived != null)
                this.SystemMessageReceived((object) this, str);
              // The serial number is big-endian in bytes 10-13, so 00 01 00 02 gives 65538.
              this._serialNumber = (long) ((int) packet[10] << 24 | (int) packet[11] << 16 | (int) packet[12] << 8 | (int) packet[13]);
              str = "Serial number: " + this._serialNumber.ToString();
              if (this.SystemMessageReceived != null)
                this.SystemMessageReceived((object) this, str);
            }
            str = "Card mask: ";
            if ((int) length >= 17)
            {
              for (int index2 = 14; index2 < 22; ++index2)
                str += packet[index2].ToString("X2");
            }
            else
              str += "not found";
            if (this.SystemMessageReceived != null)
              this.SystemMessageReceived((object) this, str);
            // ACS is always listed. Each further label is added when its bit in bytes 22-23 is
            // cleared, so a byte 22 of 0xFE adds only "TA".
            if ((int) length >= 19)
            {
              str = "Licence: ACS";
              if (((int) packet[22] & 1) == 0)
                str += ", TA";
              if (((int) packet[22] & 2) == 0)
                str += ", VIS";
              if (((int) packet[22] & 4) == 0)
                str += ", STUD";
              if (((int) packet[22] & 8) == 0)
                str += ", OPN";
              if (((int) packet[22] & 16) == 0)
                str += ", REC";
              if (((int) packet[22] & 32) == 0)
                str += ", NDW";
              if (((int) packet[22] & 64) == 0)
                str += ", GS";
              if (((int) packet[22] & 128) == 0)
                str += ", ONLINE";
              if (((int) packet[23] & 1) == 0)
                str += ", GT";
              if (((int) packet[23] & 2) == 0)
                str += ", DV";
              if (((int) packet[23] & 4) == 0)
                str += ", PM";
              if (((int) packet[23] & 8) == 0)
                str += ", CR";
              if (this.SystemMessageReceived != null)
                this.SystemMessageReceived((object) this, str);
            }
          }
          // Type 8 frames also reach this check, so a reply with byte 2 of 111 (0x6F, the GetParam
          // code) becomes a RawCfgParam.
          if (packet[2] != (byte) 111 || this.ParamReceived == null)
            break;
          this.ParamReceived((object) this, new RawCfgParam(packet));
          break;
        case (byte) 9:
        // Both halves of each counter set raise the same event with the full 128-slot array.
        case (byte) 10:
          if (this.GroupCountersChanged == null)
            break;
          this.GroupCountersChanged((object) this, this._groupCounters);
          break;
        case (byte) 11:
        case (byte) 12:
          if (this.UserCountersChanged != null)
            this.UserCountersChanged((object) this, this._userCounters);
          break;
      }
    }

    /// <summary>
    /// Unlike the other Register* methods, this one and RegisterServiceInfoII send at once without
    /// checking Active and set no replay flag. SocketConnected sends both on every connect.
    /// </summary>
    public void RegisterCardsUpload()
    {
      this._clientSocket.sendData(string.Format("0002{0}FD03\r\n", (object) this.ControllerHWAddress.ToString("X2")));
    }

    /// <summary>
    /// Sends only while connected but always sets the flag, so a call made before connecting takes
    /// effect when SocketConnected runs.
    /// </summary>
    public void RegisterServiceInfoI()
    {
      if (this.Active)
        this._clientSocket.sendData(string.Format("0007{0}\r\n", (object) this.ControllerHWAddress.ToString("X2")));
      this._doRegisterServiceInfoI = true;
    }

    public void RegisterServiceInfoII()
    {
      this._clientSocket.sendData(string.Format("0008{0}\r\n", (object) this.ControllerHWAddress.ToString("X2")));
    }

    public void RegisterEvents()
    {
      if (this.Active)
        this._clientSocket.sendData(string.Format("0002{0}FFFF\r\n", (object) this.ControllerHWAddress.ToString("X2")));
      this._doRegisterEvents = true;
    }

    public void RegisterACS()
    {
      if (this.Active)
        this._clientSocket.sendData(string.Format("0003{0}\r\n", (object) this.ControllerHWAddress.ToString("X2")));
      this._doRegisterACS = true;
    }

    public void RegisterIDS()
    {
      if (this.Active)
        this._clientSocket.sendData(string.Format("0006{0}\r\n", (object) this.ControllerHWAddress.ToString("X2")));
      this._doRegisterIDS = true;
    }

    public void RegisterRegisters()
    {
      if (this.Active)
        this._clientSocket.sendData(string.Format("0004{0}\r\n", (object) this.ControllerHWAddress.ToString("X2")));
      this._doRegisterRegisters = true;
    }

    public void RegisterTimers()
    {
      if (this.Active)
        this._clientSocket.sendData(string.Format("0005{0}\r\n", (object) this.ControllerHWAddress.ToString("X2")));
      this._doRegisterTimers = true;
    }

    /// <summary>
    /// Group counters arrive in two frames, types 9 and 10, so both requests are sent.
    /// RegisterUserCounters does the same with types 11 and 12.
    /// </summary>
    public void RegisterGroupCounters()
    {
      if (this.Active)
      {
        this._clientSocket.sendData(string.Format("0009{0}\r\n", (object) this.ControllerHWAddress.ToString("X2")));
        this._clientSocket.sendData(string.Format("000A{0}\r\n", (object) this.ControllerHWAddress.ToString("X2")));
      }
      this._doRegisterGroupCounters = true;
    }

    public void RegisterUserCounters()
    {
      if (this.Active)
      {
        this._clientSocket.sendData(string.Format("000B{0}\r\n", (object) this.ControllerHWAddress.ToString("X2")));
        this._clientSocket.sendData(string.Format("000C{0}\r\n", (object) this.ControllerHWAddress.ToString("X2")));
      }
      this._doRegisterUserCounters = true;
    }

    public void UserEvent(int eventNumber)
    {
      // eventNumber is formatted with at least two hex digits, so values above 255 make the frame
      // longer.
      this._clientSocket.sendData(string.Format("{0}120500{1}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) eventNumber.ToString("X2")));
    }

    public void SetRegister(byte registerNumber, byte registerValue)
    {
      this._clientSocket.sendData(string.Format("{0}0D{1}{2}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) registerNumber.ToString("X2"), (object) registerValue.ToString("X2")));
    }

    public void SetOutput(byte moduleID, byte outputID, byte outputStatus)
    {
      this._clientSocket.sendData(string.Format("{0}46{1}{2}{3}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) moduleID.ToString("X2"), (object) outputID.ToString("X2"), (object) outputStatus.ToString("X2")));
    }

    public void SetParam(byte moduleID, byte paramID, int val)
    {
      // Only the low 16 bits of val are sent, low byte first. For example, 0x1234 is sent as
      // "3412", and for 70000 (0x11170) the top 0x1 is dropped, giving "7011".
      byte lowByte = (byte) ((uint) val & (uint) byte.MaxValue);
      byte highByte = (byte) ((val & 65280) >> 8 & (int) byte.MaxValue);
      this._clientSocket.sendData(string.Format("{0}0B{1}{2}{3}{4}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) moduleID.ToString("X2"), (object) paramID.ToString("X2"), (object) lowByte.ToString("X2"), (object) highByte.ToString("X2")));
    }

    public void GetParam(byte moduleID, byte paramID)
    {
      this._clientSocket.sendData(string.Format("{0}6F{1}{2}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) moduleID.ToString("X2"), (object) paramID.ToString("X2")));
    }

    /// <summary>
    /// Frame layout: address, "00", position (low byte first), 8 code bytes, group, "00" and PIN
    /// (low byte first). The PIN is parsed as decimal, so "1234" (0x04D2) becomes "D204". An empty
    /// string gives 0, and non-numeric text makes int.Parse throw.
    /// </summary>
    public void SetCard(int position, byte[] code, byte groupNumber, string pin)
    {
      if (code.Length != 8)
        throw new Exception(VallaFen.Utils.KomText.Manager.psErrorLenghtCode);
      string positionHex = ((uint) position & (uint) byte.MaxValue).ToString("X2") + ((position & 65280) >> 8 & (int) byte.MaxValue).ToString("X2");
      string codeHex = "";
      for (int index = 0; index < code.Length; ++index)
        codeHex += code[index].ToString("X2");
      int pinValue = 0;
      if (pin != "")
        pinValue = int.Parse(pin);
      string pinHex = ((uint) pinValue & (uint) byte.MaxValue).ToString("X2") + ((pinValue & 65280) >> 8 & (int) byte.MaxValue).ToString("X2");
      this._clientSocket.sendData(string.Format("{0}00{1}{2}{3}00{4}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) positionHex, (object) codeHex, (object) groupNumber.ToString("X2"), (object) pinHex));
    }

    public void CleardCards(int fromPosition)
    {
      // The start position is written low byte first, followed by four zero bytes.
      this._clientSocket.sendData(string.Format("{0}1202{1}{2}00000000\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) ((uint) fromPosition & (uint) byte.MaxValue).ToString("X2"), (object) ((fromPosition & 65280) >> 8 & (int) byte.MaxValue).ToString("X2")));
    }

    public void WriteMarkToEventsArchive(byte markNumber)
    {
      this._clientSocket.sendData(string.Format("{0}13{1}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) markNumber.ToString("X2")));
    }

    /// <summary>
    /// number is 1-based and sent as number-1. accessRights needs at least 64 entries. Each entry
    /// is split into its low 7 bits and a flag from the top bit, so 0x85 becomes "05" "01".
    /// </summary>
    public void SetGroup(byte number, byte ezs, byte[] accessRights)
    {
      string str = "";
      for (int index = 0; index < 64; ++index)
      {
        int right = (int) accessRights[index] & 127;
        int flag = 0;
        if (((int) accessRights[index] & 128) == 128)
          flag = 1;
        str = str + right.ToString("X2") + flag.ToString("X2");
      }
      this._clientSocket.sendData(string.Format("{0}06{1}{2}{3}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) ((int) number - 1).ToString("X2"), (object) ezs.ToString("X2"), (object) str));
    }

    public void ClearGroup(byte number)
    {
      string str = "";
      for (int index = 0; index < 64; ++index)
        str += "0000";
      // Sends the SetGroup frame with ezs 00 and all 64 pairs set to zero.
      this._clientSocket.sendData(string.Format("{0}06{1}{2}{3}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) ((int) number - 1).ToString("X2"), (object) "00", (object) str));
    }

    /// <summary>
    /// definition must have at least 64 bytes, and only the first 64 are sent. ClearPlan sends the
    /// same frame with 64 zero bytes.
    /// </summary>
    public void SetPlan(byte number, byte[] definition)
    {
      string str = "";
      for (int index = 0; index < 64; ++index)
        str += definition[index].ToString("X2");
      this._clientSocket.sendData(string.Format("{0}07{1}{2}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) ((int) number - 1).ToString("X2"), (object) str));
    }

    public void ClearPlan(byte number)
    {
      string str = "";
      for (int index = 0; index < 64; ++index)
        str += "00";
      this._clientSocket.sendData(string.Format("{0}07{1}{2}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) ((int) number - 1).ToString("X2"), (object) str));
    }

    public void SetHoliday(byte number, byte day, byte month)
    {
      // number is 1-based, like groups and plans. ClearHoliday sends day and month as 00.
      this._clientSocket.sendData(string.Format("{0}0C{1}{2}{3}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) ((int) number - 1).ToString("X2"), (object) day.ToString("X2"), (object) month.ToString("X2")));
    }

    public void ClearHoliday(byte number)
    {
      this._clientSocket.sendData(string.Format("{0}0C{1}0000\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) ((int) number - 1).ToString("X2")));
    }

    public void StartSmartCardsUpload()
    {
      this._clientSocket.sendData(string.Format("{0}7F0102\r\n", (object) this.ControllerHWAddress.ToString("X2")));
    }

    public void StopSmartCardsUpload()
    {
      this._clientSocket.sendData(string.Format("{0}800102\r\n", (object) this.ControllerHWAddress.ToString("X2")));
    }

    /// <summary>
    /// Uses the same code and PIN encoding as SetCard, without a position or the padding byte.
    /// </summary>
    public void SetSmartCard(byte[] code, byte groupNumber, string pin)
    {
      if (code.Length != 8)
        throw new Exception(VallaFen.Utils.KomText.Manager.psErrorLenghtCode);
      string codeHex = "";
      for (int index = 0; index < code.Length; ++index)
        codeHex += code[index].ToString("X2");
      int pinValue = 0;
      if (pin != "")
        pinValue = int.Parse(pin);
      string pinHex = ((uint) pinValue & (uint) byte.MaxValue).ToString("X2") + ((pinValue & 65280) >> 8 & (int) byte.MaxValue).ToString("X2");
      this._clientSocket.sendData(string.Format("{0}7E{1}{2}{3}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) codeHex, (object) groupNumber.ToString("X2"), (object) pinHex));
    }

    public void ClearCard(byte[] code)
    {
      if (code.Length != 8)
        throw new Exception(VallaFen.Utils.KomText.Manager.psErrorLenghtCode);
      string str = "";
      for (int index = 0; index < code.Length; ++index)
        str += code[index].ToString("X2");
      this._clientSocket.sendData(string.Format("{0}81{1}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) str));
    }

    public void GetCfgBytes()
    {
      this._clientSocket.sendData(string.Format("{0}750033\r\n", (object) this.ControllerHWAddress.ToString("X2")));
    }

    /// <summary>
    /// Each byte of card flags is sent as a mask and value pair after the 8-byte code.
    /// </summary>
    public void SetCardFlags(byte[] code, byte byte1_Mask, byte byte1_Value, byte byte2_Mask, byte byte2_Value, byte byteFlag_Mask, byte byteFlag_Value)
    {
      if (code.Length != 8)
        throw new Exception(VallaFen.Utils.KomText.Manager.psErrorLenghtCode);
      string str = "";
      for (int index = 0; index < code.Length; ++index)
        str += code[index].ToString("X2");
      this._clientSocket.sendData(string.Format("{0}86{1}{2}{3}{4}{5}{6}{7}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) str, (object) byte1_Mask.ToString("X2"), (object) byte1_Value.ToString("X2"), (object) byte2_Mask.ToString("X2"), (object) byte2_Value.ToString("X2"), (object) byteFlag_Mask.ToString("X2"), (object) byteFlag_Value.ToString("X2")));
    }

    public void GetCardFlags(byte[] code)
    {
      if (code.Length != 8)
        throw new Exception(VallaFen.Utils.KomText.Manager.psErrorLenghtCode);
      string str = "";
      for (int index = 0; index < code.Length; ++index)
        str += code[index].ToString("X2");
      this._clientSocket.sendData(string.Format("{0}87{1}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) str));
    }

    public void GetEEpromData(byte startAddress, byte length)
    {
      this._clientSocket.sendData(string.Format("{0}89{1}{2}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) startAddress.ToString("X2"), (object) length.ToString("X2")));
    }

    /// <summary>
    /// No length is sent. The number of bytes is implied by the length of the hex string.
    /// </summary>
    public void SetEEpromData(byte startAddress, byte[] data)
    {
      string str = "";
      for (int index = 0; index < data.Length; ++index)
        str += data[index].ToString("X2");
      this._clientSocket.sendData(string.Format("{0}8A{1}{2}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) startAddress.ToString("X2"), (object) str));
    }

    public void Command(ControllerCommand command, byte[] parametres)
    {
      string str = "";
      // An empty parameter array is sent as "0000", so the frame always carries at least two
      // argument bytes.
      if (parametres.Length != 0)
      {
        for (int index = 0; index < parametres.Length; ++index)
          str += parametres[index].ToString("X2");
      }
      else
        str = "0000";
      this._clientSocket.sendData(string.Format("{0}12{1}{2}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) ((int) command).ToString("X2"), (object) str));
    }

    public void SetTime()
    {
      // Uses local time. The year is sent as an offset from 2000 and the day of week as its .NET
      // value, where Sunday is 0.
      DateTime now = DateTime.Now;
      byte day = (byte) now.Day;
      byte month = (byte) now.Month;
      byte year = (byte) (now.Year - 2000);
      byte dayOfWeek = (byte) now.DayOfWeek;
      byte hour = (byte) now.Hour;
      byte minute = (byte) now.Minute;
      byte second = (byte) now.Second;
      this._clientSocket.sendData(string.Format("{0}08{1}{2}{3}{4}{5}{6}{7}\r\n", (object) this.ControllerHWAddress.ToString("X2"), (object) day.ToString("X2"), (object) month.ToString("X2"), (object) year.ToString("X2"), (object) dayOfWeek.ToString("X2"), (object) hour.ToString("X2"), (object) minute.ToString("X2"), (object) second.ToString("X2")));
    }

    public void MiniPlusOpenDoor(int hwAddress)
    {
      // Sends only when bit 0 of Controller.Flags is set, and otherwise returns without any
      // message or error.
      if (((int) this.Controller.Flags & 1) != 1)
        return;
      this._clientSocket.sendData(string.Format("00BB{0}{1}5402\r\n", (object) this._controller.HWAddress.ToString("X2"), (object) hwAddress.ToString("X2")));
    }

    public delegate void ParamReceivedHandler(object sender, RawCfgParam param);

    public delegate void VisDataChangedHandler(object sender, byte[] data);

    public delegate void VisDataIntChangedHandler(object sender, int[] data);

    public delegate void EventReceivedHandler(object sender, RawMCAEvent data);

    public delegate void CardFlagsLoadHandler(object sender, CardFlagsLoadEventArgs data);

    public delegate void MsgHandler(object sender, string message);
  }
}

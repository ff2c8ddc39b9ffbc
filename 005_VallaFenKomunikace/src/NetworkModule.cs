/*
 * Represents one networked door module known by its hardware address and keeps its two status
 * bytes. Assigning Status stores them and raises StatusChanged once if either byte changed; the
 * getters decode communication, reader, input, relay, beep, tamper and door bits from that copy.
 * Relay, beep and OpenDoor requests go out through the APSClient with the module address, and the
 * getters reflect them only once a new status pair is assigned.
 */
using System;

namespace VallaFen.Komunikace
{
    public class NetworkModule
    {
        public event EventHandler StatusChanged;
        private APSClient _client;
        private byte _hwAddress;
        private byte _status1;
        private byte _status2;

        public event EventHandler NameChanged;
        public string Name
        {
            get { return _name; }
            set
            {
                // NameChanged fires only on a real change; the constructor sets the field
                // directly, so no event is raised at creation.
                if (_name != value)
                {
                    _name = value;
                    if (NameChanged != null)
                        NameChanged(this, EventArgs.Empty);
                }
            }
        }
        private string _name = string.Empty;

        public NetworkModule(byte moduleAddress, string name, APSClient client)
        {
            this._hwAddress = moduleAddress;
            this._name = name;
            this._client = client;
        }

        // Status1
        public NetworkCommunicationStatus CommunicationStatus
        {
            get
            {
                // Bit 7 of status1 marks the module as connected and bit 6 as communicating: 0xC0
                // gives OK, 0x80 Lost, and any value with bit 7 clear, such as 0x40, Disconnected.
                if ((_status1 & 128) == 128)
                    if ((_status1 & 64) == 64)
                        return NetworkCommunicationStatus.OK;
                    else
                        return NetworkCommunicationStatus.Lost;
                else
                    return NetworkCommunicationStatus.Disconnected;
            }
        }

        public CardReaderStatus ReaderStatus
        {
            get
            {
                // Bits 5 and 4 of status1 form the reader state: 00 None, 01 Valid, 10 Invalid,
                // and both set falls through to Unknown.
                if ((_status1 & 32) == 0 && (_status1 & 16) == 0)
                    return CardReaderStatus.None;
                if ((_status1 & 32) == 0 && (_status1 & 16) == 16)
                    return CardReaderStatus.Valid;
                if ((_status1 & 32) == 32 && (_status1 & 16) == 0)
                    return CardReaderStatus.Invalid;

                return CardReaderStatus.Unknown;
            }
        }

        public byte ModuleAddress
        {
            get { return _hwAddress; }
        }

        public bool Relay1
        {
            get { return (_status1 & 1) == 1; }
            set 
            {
                if (value == true)
                    this._client.SetOutput(_hwAddress, 1, 1);
                else
                    this._client.SetOutput(_hwAddress, 1, 0);
            }
        }

        public bool Relay2
        {
            // Relay2 and Beep are read from status2 bits 2 and 3 but written as outputs 3 and 2,
            // while Relay1 uses status1 bit 0 and output 1.
            get { return (_status2 & 4) == 4; }
            set
            {
                if (value == true)
                    this._client.SetOutput(_hwAddress, 3, 1);
                else
                    this._client.SetOutput(_hwAddress, 3, 0);
            }
        }

        public bool Input1
        {
            get { return (_status1 & 2) == 2; }
        }

        public bool Input2
        {
            get { return (_status1 & 4) == 4; }
        }

        public bool Beep
        {
            get { return (_status2 & 8) == 8; }
            set
            {
                if (value == true)
                    this._client.SetOutput(_hwAddress, 2, 1);
                else
                    this._client.SetOutput(_hwAddress, 2, 0);
            }
        }

        public bool Tamper
        {
            // Active low: true when bit 3 of status1 is clear.
            get { return (_status1 & 8) == 0; }
        }

        public bool DoorAjar
        {
            get { return (_status2 & 1) == 1; }
        }

        public bool ForcedDoor
        {
            get { return (_status2 & 2) == 2; }
        }

        public byte[] Status
        {
            get
            {
                return new byte[] { _status1, _status2 };
            }
            set
            {
                // Arrays of any other length are ignored silently, changing nothing and raising no
                // event. Each XOR is non-zero exactly when that byte differs.
                if (value.Length == 2)
                {
                    bool changed = false;

                    if ((_status1 ^ value[0]) != 0)
                    {
                        _status1 = value[0];
                        changed = true;
                    }

                    if ((_status2 ^ value[1]) != 0)
                    {
                        _status2 = value[1];
                        changed = true;
                    }

                    // Both operands are plain bools, so the non-short-circuit & gives the same
                    // result as &&.
                    if (StatusChanged != null & changed)
                        StatusChanged(this, EventArgs.Empty);
                }
            }
        }

        public void OpenDoor()
        {
            this._client.MiniPlusOpenDoor(_hwAddress);
        }
    }
}

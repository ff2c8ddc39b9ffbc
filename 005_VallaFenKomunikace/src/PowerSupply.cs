/*
 * Represents one remote power supply by hardware address and decodes its single status byte.
 * Assigning Status raises StatusChanged only when the byte differs, and the getters read
 * communication, tamper, AC, DC output and battery bits from it. DCReset, DCOn and DCOff each send
 * a RemotePower command whose two parameter bytes are the module address and a fixed action code.
 */
using System;

namespace VallaFen.Komunikace
{
    public class PowerSupply
    {
        public event EventHandler StatusChanged;
        private APSClient _client;
        private byte _hwAddress;
        private byte _status;

        /// <summary>
        /// Unlike NetworkModule.Name, setting this name raises no event.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _name = string.Empty;

        public PowerSupply(APSClient client, byte hwAddress, string name)
        {
            this._client = client;
            this._hwAddress = hwAddress;
            this._name = name;
        }

        public byte Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    if (StatusChanged != null)
                        StatusChanged(this, EventArgs.Empty);
                }
            }
        }

        public NetworkCommunicationStatus CommunicationStatus
        {
            get
            {
                if ((_status & 128) == 128)
                    if ((_status & 64) == 64)
                        return NetworkCommunicationStatus.OK;
                    else
                        return NetworkCommunicationStatus.Lost;
                else
                    return NetworkCommunicationStatus.Disconnected;
            }
        }

        public bool Tamper
        {
            // Active high here: bit 4 set means tamper, the opposite sense to the tamper bits of
            // the other modules.
            get { return (_status & 16) == 16; }
        }

        public bool ACPower
        {
            get { return (_status & 2) == 2; }
        }

        public DCOutputStatus DCOutput
        {
            get
            {
                // Bit 5 says the output is on; bit 0 counts as overload only while it is on, so
                // 0x21 gives Overload, 0x20 On and 0x01 Off.
                if ((_status & 32) == 32)
                    if ((_status & 1) == 1)
                        return DCOutputStatus.Overload;
                    else
                        return DCOutputStatus.On;
                else
                    return DCOutputStatus.Off;
            }
        }

        public BatteryStatus BatteryStatus
        {
            get
            {
                // Bit 2 says a battery is connected and bit 3, only then, that it is discharged:
                // 0x0C gives Discharged, 0x04 OK, 0x08 Disconnected.
                if ((_status & 4) == 4)
                    if ((_status & 8) == 8)
                        return BatteryStatus.Discharged;
                    else
                        return BatteryStatus.OK;
                else
                    return BatteryStatus.Disconnected;
            }
        }

        public void DCReset()
        {
            this._client.Command(ControllerCommand.RemotePower, new byte[2] { _hwAddress, 9 });
        }

        public void DCOn()
        {
            this._client.Command(ControllerCommand.RemotePower, new byte[2] { _hwAddress, 7 });
        }

        public void DCOff()
        {
            this._client.Command(ControllerCommand.RemotePower, new byte[2] { _hwAddress, 8 });
        }
    }
}

/*
 * Mirrors the main controller's state as an eight-byte snapshot and turns its bits into inputs,
 * relay states and global alarms. The snapshot changes only when Status is assigned, which raises
 * StatusChanged once if any byte differs. Relay setters leave the snapshot alone: they send an
 * output command through the APSClient for module address 0, so the getters show the new state
 * only after a later status read is assigned.
 */
using System;

namespace VallaFen.Komunikace
{
    public class ControllerModule
    {
        public event EventHandler StatusChanged;
        /// <summary>
        /// Byte 0 holds Inputs 1-8 in bits 0-7, byte 1 the PSU and tamper bits, byte 2 Relays 1-6
        /// and OC1-OC2 in bits 0-7, byte 3 the global events. The getter hands out this array
        /// itself, so writing into it bypasses change detection.
        /// </summary>
        private byte[] _status = new byte[8];
        private APSClient _client;

        public byte[] Status
        {
            get { return _status; }
            set
            {
                // The incoming array must have at least eight elements; only the first eight are
                // compared and copied. The event fires once, after the whole comparison, so
                // handlers see the complete new snapshot.
                bool changed = false;

                for (int i = 0; i < _status.Length; i++)
                {
                    if (_status[i] != value[i])
                    {
                        changed = true;
                        _status[i] = value[i];
                    }
                }

                if (changed && StatusChanged != null)
                    StatusChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// client is needed only by the relay setters; the getters work from the snapshot alone.
        /// </summary>
        public ControllerModule(APSClient client)
        {
            this._client = client;
        }

        // Status
        public bool Input1
        {
            get { return (_status[0] & 0x01) == 0x01; }
        }

        public bool Input2
        {
            get { return (_status[0] & 0x02) == 0x02; }
        }

        public bool Input3
        {
            get { return (_status[0] & 0x04) == 0x04; }
        }

        public bool Input4
        {
            get { return (_status[0] & 0x08) == 0x08; }
        }

        public bool Input5
        {
            get { return (_status[0] & 0x10) == 0x10; }
        }

        public bool Input6
        {
            get { return (_status[0] & 0x20) == 0x20; }
        }

        public bool Input7
        {
            get { return (_status[0] & 0x40) == 0x40; }
        }

        public bool Input8
        {
            get { return (_status[0] & 0x80) == 0x80; }
        }

        public bool InputPSU
        {
            get { return (_status[1] & 0x02) == 0x02; }
        }

        /// <summary>
        /// Active low: true when bit 0 of byte 1 is clear.
        /// </summary>
        public bool Tamper
        {
            get { return (_status[1] & 0x01) == 0; }
        }

        // Relays
        public bool Relay1
        {
            get { return (_status[2] & 0x01) == 0x01; }
            set
            {
                // Output numbers 1-8 correspond to bits 0-7 of byte 2 read by the getters, with 1
                // to switch on and 0 to switch off; OC1 and OC2 use outputs 7 and 8.
                if (value == true)
                    this._client.SetOutput(0, 1, 1);
                else
                    this._client.SetOutput(0, 1, 0);
            }
        }

        public bool Relay2
        {
            get { return (_status[2] & 0x02) == 0x02; }
            set
            {
                if (value == true)
                    this._client.SetOutput(0, 2, 1);
                else
                    this._client.SetOutput(0, 2, 0);
            }
        }

        public bool Relay3
        {
            get { return (_status[2] & 0x04) == 0x04; }
            set
            {
                if (value == true)
                    this._client.SetOutput(0, 3, 1);
                else
                    this._client.SetOutput(0, 3, 0);
            }
        }

        public bool Relay4
        {
            get { return (_status[2] & 0x08) == 0x08; }
            set
            {
                if (value == true)
                    this._client.SetOutput(0, 4, 1);
                else
                    this._client.SetOutput(0, 4, 0);
            }
        }

        public bool Relay5
        {
            get { return (_status[2] & 0x10) == 0x10; }
            set
            {
                if (value == true)
                    this._client.SetOutput(0, 5, 1);
                else
                    this._client.SetOutput(0, 5, 0);
            }
        }

        public bool Relay6
        {
            get { return (_status[2] & 0x20) == 0x20; }
            set
            {
                if (value == true)
                    this._client.SetOutput(0, 6, 1);
                else
                    this._client.SetOutput(0, 6, 0);
            }
        }

        public bool OC1
        {
            get { return (_status[2] & 0x40) == 0x40; }
            set
            {
                if (value == true)
                    this._client.SetOutput(0, 7, 1);
                else
                    this._client.SetOutput(0, 7, 0);
            }
        }

        public bool OC2
        {
            get { return (_status[2] & 0x80) == 0x80; }
            set
            {
                if (value == true)
                    this._client.SetOutput(0, 8, 1);
                else
                    this._client.SetOutput(0, 8, 0);
            }
        }

        // Global Events
        public bool GlobalTamper
        {
            // The three global events are active low, each true when its bit in byte 3 is clear;
            // byte 3 = 0xFF reports none of them.
            get { return (_status[3] & 0x20) == 0; }
        }

        public bool GlobalForcedDoor
        {
            get { return (_status[3] & 0x04) == 0; }
        }

        public bool GlobalDoorAjar
        {
            get { return (_status[3] & 0x08) == 0; }
        }
    }
}

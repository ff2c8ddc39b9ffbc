/*
 * Holds the result of one status poll of card devices: the server's clock, the list of devices
 * with their status, the request duration and any exception raised. Each nested CRTDevice fixes
 * its system id and hardware address at construction, while its Status can be replaced after each
 * poll.
 */
using SelriVex.DeviceStatus;
using System;
using System.Collections.Generic;

namespace VallaFen.Core
{
    public class CRTMonitor
    {
        private DateTime _serverDateTime = DateTime.MinValue;
        /// <summary>
        /// Public as a field and also exposed through CRTDevices, whose setter can swap the whole
        /// list; both reach the same reference.
        /// </summary>
        public List<CRTDevice> _crtDevices = new List<CRTDevice>();
        private double _requestTime = 0;
        private Exception _exception = null;

        public DateTime ServerDateTime
        {
            get { return _serverDateTime; }
            set { _serverDateTime = value; }
        }

        public List<CRTDevice> CRTDevices
        {
            get { return _crtDevices; }
            set { _crtDevices = value; }
        }

        public double RequestTime
        {
            get { return _requestTime; }
            set { _requestTime = value; }
        }

        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }
        #region CRTDevice
        public class CRTDevice
        {
            private DeviceCRT571Status _status;

            private readonly int _systemId;
            private readonly int _hwAddress;

            /// <summary>
            /// Both identifiers are readonly, so a device with another address needs a new
            /// instance.
            /// </summary>
            public CRTDevice(int systemId, int hwAddress)
            {
                _systemId = systemId;
                _hwAddress = hwAddress;
            }

            public DeviceCRT571Status Status
            {
                get { return _status; }
                set { _status = value; }
            }

            public int SystemId
            {
                get { return _systemId; }
            }

            public int HWAddress
            {
                get { return _hwAddress; }
            }
        }
        #endregion
    }
}

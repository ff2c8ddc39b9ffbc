/*
 * Attribute that tags any code element with a DeviceType and a DeviceSubtype, both set through
 * named arguments. AllowMultiple lets one element carry several pairs, and Inherited = false keeps
 * the attribute off derived classes.
 */
using System;

namespace RALLARIO.SDK
{
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public class DeviceTypeAvailability : Attribute
    {
        #region Constructors

        public DeviceTypeAvailability()
        {}

        #endregion

        #region Properties

        private DeviceType _deviceType;
        public DeviceType DeviceType
        {
            get { return _deviceType; }
            set { _deviceType = value; }
        }

        private DeviceSubtype _deviceSubType;
        public DeviceSubtype DeviceSubType
        {
            get { return _deviceSubType; }
            set { _deviceSubType = value; }
        }

        #endregion
    }
}

/*
 * Attribute pairing a default value with a device type; AllowMultiple lets one target carry
 * several instances, one per device type, each holding its own default.
 */
using System;

namespace RALLARIO.SDK
{
    [System.AttributeUsage(System.AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public class DeviceTypeDefaultValue : Attribute
    {
        /// <summary>
        /// Typed as object, so the value's type is never checked against the target it is placed
        /// on.
        /// </summary>
        object _defaultValue;
        public object DefaultValue
        {
            get
            {
                return _defaultValue;
            }
            set
            {
                _defaultValue = value;
            }
        }

        DeviceType _deviceType;
        public DeviceType DeviceType
        {
            get
            {
                return _deviceType;
            }
            set
            {
                _deviceType = value;
            }
        }
    }
}

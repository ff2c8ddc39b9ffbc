/*
 * Attributes that mark whether a target is available for a given device type, or for a device type
 * and subtype pair; AllowMultiple lets one target list several such pairs, and Inherited = false
 * keeps them off derived members.
 */
using System;

namespace RALLARIO.SDK
{
    [System.AttributeUsage(System.AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public class DeviceTypePropertyAvailability : Attribute
    {
        /// <summary>
        /// False when left unset, so an attribute that names only a device type marks the target
        /// unavailable for it.
        /// </summary>
        bool _available;
        public bool Available
        {
            get
            {
                return _available;
            }
            set
            {
                _available = value;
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
    [System.AttributeUsage(System.AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public class DeviceTypeAndSubtypePropertyAvailability : Attribute
    {
        bool _available;
        public bool Available
        {
            get
            {
                return _available;
            }
            set
            {
                _available = value;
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
        /// <summary>
        /// If left unset, this holds the enum's zero value rather than matching any subtype.
        /// </summary>
        DeviceSubtype _deviceSubType;
        public DeviceSubtype DeviceSubType
        {
            get
            {
                return _deviceSubType;
            }
            set
            {
                _deviceSubType = value;
            }
        }
    }
}

/*
 * Declares four attributes that mark whether a property or a property value is available for a
 * device type, optionally narrowed by subtype and design. Each one only stores its fields and
 * exposes them through read-write properties.
 */
using System;

namespace RALLARIO.SDK
{
    /// <summary>
    /// AllowMultiple lets one target carry several instances, one per combination, and Inherited =
    /// false keeps them from being picked up through derived classes.
    /// </summary>
    [AttributeUsage(AttributeTargets.All,
    Inherited = false, AllowMultiple = true)]
    public class DeviceTypeAndSubtypeAndDeviceDesignPropertyAvailability : Attribute
    {
        /// <summary>
        /// No constructor is declared, so values are set as named arguments, and Available stays
        /// false unless set, so an instance naming only a type reads as unavailable.
        /// </summary>
        private bool _available;
        private DeviceType _deviceType;
        private DeviceSubtype _deviceSubType;
        private DeviceDesign _deviceDesign;

        public bool Available { get => _available; set => _available = value; }
        public DeviceType DeviceType { get => _deviceType; set => _deviceType = value; }
        public DeviceSubtype DeviceSubType { get => _deviceSubType; set => _deviceSubType = value; }
        public DeviceDesign DeviceDesign { get => _deviceDesign; set => _deviceDesign = value; }
    }

    [AttributeUsage(AttributeTargets.All,
    Inherited = false, AllowMultiple = true)]
    public class DeviceTypePropertyValueAvailability : Attribute
    {
        private bool _available;
        private DeviceType _deviceType;

        /// <summary>
        /// The parameterless form leaves Available false, so Available = true must be passed by
        /// name to mark a value available.
        /// </summary>
        public DeviceTypePropertyValueAvailability()
        {
        }

        /// <summary>
        /// Naming the device type alone marks the value available on it.
        /// </summary>
        public DeviceTypePropertyValueAvailability(DeviceType deviceType)
        {
            _deviceType = deviceType;
            _available = true;
        }

        public bool Available { get => _available; set => _available = value; }
        public DeviceType DeviceType { get => _deviceType; set => _deviceType = value; }
    }

    [AttributeUsage(AttributeTargets.All,
    Inherited = false, AllowMultiple = true)]
    public class DeviceTypeAndSubtypePropertyValueAvailability : Attribute
    {
        /// <summary>
        /// Lacks the type-only form's constructor, so Available stays false unless set by name.
        /// </summary>
        private bool _available;
        private DeviceType _deviceType;
        private DeviceSubtype _deviceSubType;

        public bool Available { get => _available; set => _available = value; }
        public DeviceType DeviceType { get => _deviceType; set => _deviceType = value; }
        public DeviceSubtype DeviceSubType { get => _deviceSubType; set => _deviceSubType = value; }
    }

    [AttributeUsage(AttributeTargets.All,
    Inherited = false, AllowMultiple = true)]
    public class DeviceTypeAndSubtypeAndDeviceDesignPropertyValueAvailability : Attribute
    {
        /// <summary>
        /// Type, subtype and design together, with Available again defaulting to false.
        /// </summary>
        private bool _available;
        private DeviceType _deviceType;
        private DeviceSubtype _deviceSubType;
        private DeviceDesign _deviceDesign;

        public bool Available { get => _available; set => _available = value; }
        public DeviceType DeviceType { get => _deviceType; set => _deviceType = value; }
        public DeviceSubtype DeviceSubType { get => _deviceSubType; set => _deviceSubType = value; }
        public DeviceDesign DeviceDesign { get => _deviceDesign; set => _deviceDesign = value; }
    }
}

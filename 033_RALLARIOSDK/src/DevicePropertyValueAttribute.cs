using System;

namespace RALLARIO.SDK
{
    /// <summary>
    /// Order, label and description of a device property value (an enumeration member) as a user sees it.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public class DevicePropertyValueAttribute : Attribute
    {
        public DevicePropertyValueAttribute()
        {
        }

        public DevicePropertyValueAttribute(int order, string name, string description)
        {
            Order = order;
            Name = name;
            Description = description;
        }

        public int Order { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}

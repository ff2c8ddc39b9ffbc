/*
 * Marker attribute for properties only, carrying no data or behavior.
 */
using System;

namespace RALLARIO.SDK
{
    [AttributeUsage(AttributeTargets.Property)]
    public class XmlSerializableAttribute : Attribute
    {
        public XmlSerializableAttribute()
        {
        }
    }
}

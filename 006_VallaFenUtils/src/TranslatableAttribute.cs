/*
 * Declares an attribute with no members that applies only to fields.
 */
using System;
using System.Windows.Forms;

namespace VallaFen.Utils
{
    [AttributeUsage(AttributeTargets.Field)]
    public class TranslatableAttribute : Attribute
    {
        public TranslatableAttribute()
        {
        }
    }
}

using System;

namespace RALLARIO.Localization
{
    /// <summary>
    /// Marks an enum, a class or a field whose text is meant to be translated.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Class | AttributeTargets.Field)]
    public class TranslatableAttribute : Attribute
    {
    }
}

using System;

namespace RALLARIO.SDK
{
    /// <summary>
    /// A interface with changes status of a property
    /// </summary>
    public interface IChanged
    {
        /// <summary>
        /// Has value changed
        /// </summary>
        bool Changed { get; set; }

        /// <summary>
        /// On changed handler, triggered when Changed value is changed
        /// </summary>
        event EventHandler OnChanged;
    }
}

using System;

namespace SelriVex.Dialogs
{
    /// <summary>Type of event availability.</summary>
    internal enum Availability
    {
        /// <summary>Event is mandatory.</summary>
        Mandatory,

        /// <summary>Event is optional.</summary>
        Voluntary,

        /// <summary>Event will not be displayed.</summary>
        Hidden
    }
}

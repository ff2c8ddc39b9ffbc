using System;
using System.Drawing;

namespace VallaFen.Core
{
    /// <summary>
    /// An operator's confirmation of an archived event (table UdalostiPotvrzeni). DateTime stays
    /// null until the event is confirmed.
    /// </summary>
    public class ArchiveEventConfirmation
    {
        public ArchiveEventConfirmation()
        {
        }

        public ArchiveEventConfirmation(int id)
        {
            Id = id;
        }

        public int Id { get; set; }
        public long Id_Event { get; set; }
        public int Id_Person { get; set; }
        public DateTime? DateTime { get; set; }
        public string Description { get; set; } = "";
        public int Flags { get; set; }
        public bool Confirmed { get; set; }
        public bool Changed { get; set; } = true;
        public ArchiveEventConfirmationDetail Detail { get; set; }
        public string UserText { get; set; } = "";

        /// <summary>
        /// Row colour in confirmation lists: green once confirmed, alert colour while waiting.
        /// </summary>
        public Color BackgroundColor
        {
            get { return Confirmed ? APSColors.MiddleGreen : APSColors.Alert; }
        }
    }
}

/*
 * Represents a card seen by a reader: its 64-bit UID, the matching record and person ids, and a
 * status that picks a 16-pixel icon. None of the setters track changes.
 */
using System;
using System.Drawing;

namespace VallaFen.Core
{
    public class CollectedCard
    {
        /// <summary>
        /// Unknown is the first member, so a new card starts in this status.
        /// </summary>
        public enum CardStatuses { Unknown, NewCard, DeletedCard, ExistingCard, AssignedCard, Error }

        private ulong _uid;
    	public ulong Uid { get { return _uid; } set { _uid = value; } }
        /// <summary>
        /// Formats the UID as 16 upper-case hex digits with leading zeros; for example, 0x1A2B
        /// gives "0000000000001A2B".
        /// </summary>
        public string UidString
        {
            get  { return _uid.ToString("X16"); }
        }

        private int _id;
        public int Id { get { return _id; } set { _id = value; } }

        private int _idPerson;
        public int IdPerson { get { return _idPerson; } set { _idPerson = value; } }

        private string _description = String.Empty;
        public string Description { get { return _description; } set { _description = value; } }

        private CardStatuses _cardStatus;
        public CardStatuses CardStatus { get { return _cardStatus; } set { _cardStatus = value; } }
        /// <summary>
        /// Each call reads the icon from the project resources. Unknown and any unlisted value fall
        /// through to the default icon.
        /// </summary>
        public Bitmap StatusImage
        {
            get
            {
                switch (CardStatus)
                {
                    case CardStatuses.AssignedCard:
                        return Properties.Resources.Person_Assigned_16;
                    case CardStatuses.DeletedCard:
                        return Properties.Resources.Bin_16;
                    case CardStatuses.ExistingCard:
                        return Properties.Resources.Card_Assigned_16;
                    case CardStatuses.NewCard:
                        return Properties.Resources.Card_Known_16;
                    case CardStatuses.Error:
                        return Properties.Resources.GT_Alarm_16;
                    default:
                        return Properties.Resources.Card_Unknown_16;
                }
            }
        }

        private string _statusDescription = String.Empty;
        public string StatusDescription { get { return _statusDescription; } set { _statusDescription = value; } }

        public CollectedCard() { }
        /// <summary>
        /// Only the UID is set; ids stay 0 and the status stays Unknown.
        /// </summary>
        public CollectedCard(ulong uid) : this()
        {
            _uid = uid;
        }


    }
}

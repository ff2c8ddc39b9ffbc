/*
 * Holds the state of one card move tied to a command. The command id and direction are fixed by
 * the constructor, while the status, the card id and the time the card reached the RF position are
 * set from outside as the move goes on. Setting CardId also stamps CardRead with the local time,
 * so the two always change together.
 */
using System;

namespace SelriVex.DeviceStatus
{
    public class CardMovement
    {
        [Flags()]
        public enum Directions
        {
            In, Out
        }

        public enum Statuses
        {
            None,
            WaitingForCard,
            MovingToRFPosition,
            MovingToHoldingPosition,
            MovingToBin,
        }

        static int WaitForCardDelay = 500;

        Directions _direction;
        public Directions Direction
        {
            get { return _direction; }
        }

        long _commandId;
        public long CommandId
        {
            get { return _commandId; }
        }

        Statuses _status;
        public Statuses Status
        {
            get { return _status; }
            set { _status = value; }
        }

        DateTime? _cardRead;
        public DateTime? CardRead
        {
            get { return _cardRead; }
        }

        ulong? _cardId;
        public ulong? CardId
        {
            get { return _cardId; }
            set
            {
                _cardId = value;
                // The time stamp is taken on every assignment, including one that sets the id to
                // null.
                _cardRead = DateTime.Now;
            }
        }

        DateTime? _cardMovedToRFPosition;
        public DateTime? CardMovedToRFPosition
        {
            get { return _cardMovedToRFPosition; }
            set { _cardMovedToRFPosition = value; }
        }

        public CardMovement(long commandId, Directions direction)
        {
            _commandId = commandId;
            _direction = direction;
        }
    }
}

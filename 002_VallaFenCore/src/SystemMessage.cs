using System;
using System.Windows.Forms;

namespace VallaFen.Core
{
    /// <summary>
    /// A caption, text and MessageBoxIcon for presenting a message. Type defaults to NoPopup, the
    /// first enum value.
    /// </summary>
    public class SystemMessage
    {
        #region Inner enums members

        public enum SystemMessageType
        {
            /// <summary>
            /// The first member, and so the default for Type when none is given.
            /// </summary>
            NoPopup,
            ///<summary>
            ///  APSKey karta zaregistrovana je na ridice T_Card.
            ///</summary>
            APSKeyCardUpdateRequired,
            ///<summary>
            ///  APSKey ridici update Resident Index vyzadan.
            ///</summary>
            APSKeyResidentIndexUpdateRequired,
            ///<summary>
            ///  APSKey ridici update Hotel Index vyzadan.
            ///</summary>
            APSKeyHotelIndexUpdateRequired,
            ///<summary>
            ///  APSKey ridici update Visitor Index vyzadan.
            ///</summary>
            APSKeyVisitorIndexUpdateRequired,
            ///<summary>
            ///  APSKey ridici update Special Index vyzadan.
            ///</summary>
            APSKeySpecialIndexUpdateRequired,
            ///<summary>
            ///  APSKey ridici update readers vyzan.
            ///</summary>
            APSKeyReadersUpdateRequired,
        }

        #endregion

        #region Data members

        private string _caption = string.Empty;

        private string _text = string.Empty;

        private MessageBoxIcon _icon;

        private SystemMessageType _type;

        #endregion

        #region Method members

        public SystemMessage()
        {
        }

        public SystemMessage(string text, string caption, MessageBoxIcon icon) : this()
        {
            _text = text;
            _caption = caption;
            _icon = icon;
        }

        public SystemMessage(string text, string caption, MessageBoxIcon icon, SystemMessageType type) : this(text, caption, icon)
        {
            _type = type;
        }

        #endregion

        #region Public properties members
        public MessageBoxIcon Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public SystemMessageType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        #endregion
    }
}

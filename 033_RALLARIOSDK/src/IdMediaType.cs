namespace RALLARIO.SDK
{
    /// <summary>
    /// Supported ID media types
    /// </summary>
    public enum IdMediaType : ushort
    {
        /// <summary>
        /// Empty value
        /// </summary>
        ID_CARD_NONE = 0x0000,
        /// <summary>
        /// EM Marine cards
        /// </summary>
        ID_CARD_EM_MARINE = 0x0100,
        /// <summary>
        /// Jablotron cards
        /// </summary>
        ID_CARD_JABLOTRON = 0x0101,
        /// <summary>
        /// Prastel cards
        /// </summary>
        ID_CARD_PRASTEL = 0x0102,
        /// <summary>
        /// HID cards
        /// </summary>
        ID_CARD_HID = 0x0103,
        /// <summary>
        /// Mifare Classic 1k CL1
        /// </summary>
        ID_CARD_MIFARE_CLASSIC_1k = 0x0200,
        /// <summary>
        /// Mifare Classic 4k CL1
        /// </summary>
        ID_CARD_MIFARE_CLASSIC_4k = 0x0201,
        /// <summary>
        /// Mifare Classic 1k CL2. Not supported now.
        /// </summary>
        ID_CARD_MIFARE_CLASSIC_1k_CL2 = 0x0202, // Not supported now.
        /// <summary>
        /// Mifare Classic 4k CL2. Not supported now.
        /// </summary>
        ID_CARD_MIFARE_CLASSIC_4k_CL2 = 0x0203, // Not supported now.
        /// <summary>
        /// Mifare DESFire
        /// </summary>
        ID_CARD_MIFARE_DESFIRE = 0x0204,

        /// <summary>
        /// RALLARIO Mobile ID
        /// </summary>
        ID_PHONE_TF_MOBILE_ID = 0x0300,

        /// <summary>
        /// Unknown ID card type
        /// </summary>
        ID_UNKNOWN = 0xFF00,
        Unknown = ID_UNKNOWN
    }
}

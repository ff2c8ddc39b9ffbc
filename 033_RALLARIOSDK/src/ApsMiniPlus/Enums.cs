/*
 * Declares the byte-sized codes for card states, file transaction requests, responses and
 * statuses, keypad functions, address-setting methods and system types.
 */
using System.Collections.Generic;

namespace RALLARIO.SDK.ApsMiniPlus
{
    public enum CardStatus { None = 0, Valid = 1, Invalid = 2, Unknown = 3 }
    public enum FileTransactionDestination { MemoryCard = 0, FPData = 1, Firmware = 2, None = 255 }
    /// <summary>
    /// Request codes run from 0x01 to 0x07. FileTransactionResponseType reuses the same values, so
    /// a response can be matched to the request with the same number.
    /// </summary>
    public enum FileTransactionRequestType
    {
        FileWriteRequest = 0x01,
        FileWriteBlock = 0x02,
        FileReadRequest = 0x03,
        FileReadBlock = 0x04,
        FileDeleteRequest = 0x05,
        DirectoryListRequest = 0x06,
        DirectoryListBlock = 0x07
    }
    /// <summary>
    /// ACK is 0x00. Every failure code sits at the top of the byte range, from 0xFB up to NAK at
    /// 0xFF.
    /// </summary>
    public enum FileTransactionResponseStatus
    {
        ACK = 0x00,
        InvalidFirmwareLenth = 0xFB,
        FileNotFound = 0xFC,
        TargetNotSupported = 0xFD,
        InsufficientSpace = 0xFE,
        NAK = 0xFF
    }
    public enum FileTransactionResponseType
    {
        FileWriteResponse = 0x01,
        FileWriteBlock = 0x02,
        FileReadResponse = 0x03,
        FileReadBlock = 0x04,
        FileDeleteResponse = 0x05,
        DirectoryListResponse = 0x06,
        DirectoryListBlock = 0x07,
        Unknown = 0xFF
    }
    public enum FileTransactionStatus { Begin = 0, Data = 1, End = 2, Cancel = 255 }
    public enum FileTransactionType { Write = 0, Read = 1, Delete = 2, List = 3, None = 255 }
    public enum KeypadFunction { KeyCode = 0, PIN = 1, Id = 2, AddressJumpers = 3 }
    public enum SetAddressMethod { KnownSerialNumber = 0, ConfirmById = 1 }
    public enum SystemType { APSminiPlus = 0, APS400 = 1, APSKey = 2 }
}

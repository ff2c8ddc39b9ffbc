using System;

namespace VallaFen.Core
{
    // Bit values of the flag columns (Priznaky, Prava, Prava2, Prava3). Bit 0x01 of Priznaky marks a
    // deleted row, as the SQL of IDDatabase filters it ("Priznaky & 0x01 = 0x00"); the other bits are
    // numbered once here, in this order, and the code and the stored values use them alike.

    /// <summary>
    /// Bits of IDPerson.Flags and IDCard flags (Osoby.Priznaky, Karty.Priznaky).
    /// </summary>
    [Flags]
    public enum PersonCardFlags
    {
        Deleted = 0x00001,
        LoginBlocked = 0x00002,
        AccessDenied = 0x00004,
        SwapBytes = 0x00008,
        UserFlag01 = 0x00010,
        UserFlag02 = 0x00020,
        UserFlag03 = 0x00040,
        UserFlag04 = 0x00080,
        BypassAPB = 0x00100,
        BypassKredit = 0x00200,
        OfficeReleaseEnabled = 0x00400,
        OfficeLockEnabled = 0x00800,
        LicensePlateCard = 0x01000,
        EHSResponsiblePerson = 0x02000,
        EHSManager = 0x04000,
        GDPRExcluded = 0x08000,
        LotteryExcluded = 0x10000,
        LotteryExecutor = 0x20000,
    }

    /// <summary>
    /// Bits of IDPerson.Rights (Osoby.Prava).
    /// </summary>
    [Flags]
    public enum IdPersonRights
    {
        Admin = 0x0001,
        GroupAdmin = 0x0002,
        PersonOperator = 0x0004,
        Archive = 0x0008,
        Attendance = 0x0010,
        AttendanceOperator = 0x0020,
        VisOperator = 0x0040,
        CardOperator = 0x0080,
        Reception = 0x0100,
        GTOperator = 0x0200,
        GTManager = 0x0400,
        BOUser = 0x0800,
        BOManager = 0x1000,
        PMOperator = 0x2000,
        PMManager = 0x4000,
    }

    /// <summary>
    /// Bits of IDPerson.Rights2 (Osoby.Prava2).
    /// </summary>
    [Flags]
    public enum IdPersonRights2
    {
        LocalEventActivator = 0x0001,
        GSOperator = 0x0002,
        GlobalArchiveOperator = 0x0004,
        GlobalVoyeur = 0x0008,
        GlobalEventActivator = 0x0010,
        GlobalUserAdministrator = 0x0020,
        SpareCardsIssuer = 0x0040,
        LocalScheduleOperator = 0x0080,
        LocalUserFlagsOperator = 0x0100,
        KreditOperator = 0x0200,
        KreditAdministrator = 0x0400,
        GlobalUserFlagsOperator = 0x0800,
        GlobalDataTransferer = 0x1000,
        VisResidentPhotographer = 0x2000,
        GSDesigner = 0x4000,
        EHSAdministrator = 0x8000,
    }

    /// <summary>
    /// Bits of IDPerson.Rights3 (Osoby.Prava3).
    /// </summary>
    [Flags]
    public enum IdPersonRights3
    {
        LotteryOperator = 0x0001,
        LotteryManager = 0x0002,
    }

    /// <summary>
    /// Bits of the Flags of map symbols, layers and guard-tour checkpoints.
    /// </summary>
    [Flags]
    public enum ControlFlags
    {
        Deleted = 0x01,
        BypassForcedDoor = 0x02,
        MiniPlusOpenDoorEnabled = 0x04,
        ConfirmationRequired = 0x08,
        ConfirmationNoteRequired = 0x10,
    }

    /// <summary>
    /// Bits of the Flags of Veldadex database objects.
    /// </summary>
    [Flags]
    public enum DatabaseObjectFlags
    {
        IsDeleted = 0x01,
    }

    /// <summary>
    /// Bits of UserAntipassbackInfo.Flags.
    /// </summary>
    [Flags]
    public enum Attributes
    {
        TeamAssistance = 0x01,
    }

    /// <summary>
    /// Database schema versions the code tests against (Promenne 'Verze').
    /// </summary>
    public enum DBVersions
    {
        Version_64 = 64,
    }

    /// <summary>
    /// Helpers of EHSWork kept under the name its code calls them by.
    /// </summary>
    public static class EHSDoplnitPoSlouceniSLanrabex
    {
        private const string Chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789 ";

        /// <summary>
        /// A string of the given length of letters, digits and spaces drawn from random.
        /// </summary>
        public static string RandomString(int length, Random random)
        {
            char[] result = new char[length];
            for (int i = 0; i < length; i++)
                result[i] = Chars[random.Next(Chars.Length)];
            return new string(result);
        }
    }
}

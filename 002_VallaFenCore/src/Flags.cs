using System;

namespace VallaFen.Core
{
    // Bit values of the flag columns (Priznaky, Opravneni, Opravneni2, Opravneni3). Bit 0x01 of
    // Priznaky marks a deleted row, as the SQL of IDDatabase filters it ("Priznaky & 0x01 = 0x00").
    // The person bits are those SelriVex.Mailing's IDPerson tests; the bits no file gives (Lottery*,
    // Rights3, ControlFlags above Deleted, Attributes) are numbered once here.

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
        EHSResponsiblePerson = 0x01000,
        EHSManager = 0x02000,
        LicensePlateCard = 0x04000,
        GDPRExcluded = 0x10000,
        LotteryExcluded = 0x20000,
        LotteryExecutor = 0x40000,
    }

    /// <summary>
    /// Bits of IDPerson.Rights (Osoby.Opravneni); LoadVisOperators selects "Opravneni & 0x81"
    /// (Admin, VisOperator). PMManager is read from IDPerson.Flags (bit 0x8000).
    /// </summary>
    [Flags]
    public enum IdPersonRights
    {
        Admin = 0x0001,
        GroupAdmin = 0x0004,
        PersonOperator = 0x0008,
        Archive = 0x0010,
        Attendance = 0x0020,
        AttendanceOperator = 0x0040,
        VisOperator = 0x0080,
        CardOperator = 0x0100,
        Reception = 0x0200,
        GTOperator = 0x0800,
        GTManager = 0x1000,
        BOUser = 0x2000,
        BOManager = 0x4000,
        PMOperator = 0x8000,
        PMManager = 0x8000,
    }

    /// <summary>
    /// Bits of IDPerson.Rights2 (Osoby.Opravneni2).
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
        GlobalUserFlagsOperator = 0x0080,
        LocalScheduleOperator = 0x0100,
        LocalUserFlagsOperator = 0x0200,
        KreditOperator = 0x0400,
        KreditAdministrator = 0x0800,
        EHSAdministrator = 0x1000,
        GlobalDataTransferer = 0x2000,
        VisResidentPhotographer = 0x4000,
        GSDesigner = 0x8000,
    }

    /// <summary>
    /// Bits of IDPerson.Rights3 (Osoby.Opravneni3).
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

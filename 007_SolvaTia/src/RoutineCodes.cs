namespace SolvaTia
{
    /// <summary>
    /// Licence mask bits of the attendance routines, checked by MainWindow.CheckLicence against the
    /// mask the database holds.
    /// </summary>
    public enum RoutineCodes
    {
        rcExportHTML = 0x01
    }
}

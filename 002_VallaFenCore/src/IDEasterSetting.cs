namespace VallaFen.Core
{
    /// <summary>
    /// Which Easter days count as holidays (Promenne EasterFriday, EasterMonday).
    /// </summary>
    public class IDEasterSetting
    {
        public bool VelkyPatek { get; set; }
        public bool VelikonocniPondeli { get; set; } = true;
    }
}

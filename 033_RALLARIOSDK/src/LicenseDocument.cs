namespace RALLARIO.SDK
{
    /// <summary>
    /// Working license file interface description.
    /// </summary>
    public class LicenseDocument
    {

        public LicenseDocument()
        {
        }
    }
}

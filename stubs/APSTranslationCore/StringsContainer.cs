// Stand-in for StringsContainer of the APS.Translation.Core library (not available): the texts of one
// control of a web application in one language, read from that application's translation database,
// which this suite does not have. Load reads nothing, and GetValue gives the text's own name.
namespace APS.Translation.Core
{
    public class StringsContainer
    {
        public StringsContainer(string application, string container, string language, string connectionString)
        {
        }

        public void Load()
        {
        }

        public string GetValue(string name)
        {
            return name;
        }
    }
}

/*
 * Contract for objects that expose their texts for translation and reload them.
 */
namespace VallaFen.Utils
{
    public interface ITranslatable
    {
        System.Collections.Specialized.NameValueCollection GetNames();
        void LoadStrings();
    }
}

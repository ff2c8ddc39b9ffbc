/*
 * Three answers, 0 to 2; Yes is zero, the default value.
 */
namespace RALLARIO.SDK
{
    public enum YesNoCancel
    {
        Yes,
        No,
        Cancel
    }
}

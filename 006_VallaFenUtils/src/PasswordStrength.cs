/*
 * Password strength grades, ordered from no password up to very strong.
 */
namespace VallaFen.Utils
{
    public enum PasswordStrength
    {
        Blank,
        VeryWeak,
        Weak,
        Medium,
        Strong,
        VeryStrong
    }
}

namespace Mailer.Core
{
    /// <summary>
    /// Body format stored in Mail.Format; SaveTestMail stores 0 for its plain-text body.
    /// </summary>
    public enum Format
    {
        Text = 0,
        HTML = 1
    }
}

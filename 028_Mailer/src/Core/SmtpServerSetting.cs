/*
 * Holds the connection, credential, sender and retry settings for one SMTP server as simple
 * properties, with strings defaulting to empty and numbers and switches to zero and false.
 */
namespace Mailer.Core
{
    public class SmtpServerSetting
    {
        public bool Enabled { get; set; }
        public string Host { get; set; } = string.Empty;
        public int Port { get; set; }
        public string UserName { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public bool SslEnabled { get; set; }
        public string SenderAddress { get; set; } = string.Empty;
        public string TestRecipientMailAddress { get; set; } = string.Empty;
        public int MaxAttempt { get; set; }
        public int NextAttempt { get; set; }

        /// <summary>
        /// Formats every setting on one line for display, writing a fixed run of asterisks in place
        /// of the password so the stored value never appears in the text.
        /// </summary>
        public override string ToString()
        {
            return $"Enabled = \"{Enabled}\"," +
                    $" Host = \"{Host}\"," +
                    $" Port = {Port}," +
                    $" UserName = \"{UserName}\"," +
                    $" Password = \"*****\"," +
                    $" SslEnabled = \"{SslEnabled}\"," +
                    $" SenderAddress = \"{SenderAddress}\"," +
                    $" TestRecipientMailAddress = \"{TestRecipientMailAddress}\"," +
                    $" MaxAttempt = {MaxAttempt}," +
                    $" NextAttempt = {NextAttempt}";

        }
    }
}

/*
 * Checks that Turing.Encrypt output does not contain the plain text and that Turing.Decrypt gives
 * that text back.
 */
using rallario.tur;
using Xunit;

namespace Enterprise.Tests.TurTests
{
    public class TuringTests
    {
        [Fact]
        public void StoredCredentialDecryptsBack()
        {
            string stored = Turing.Encrypt("account-pass");
            Assert.DoesNotContain("account-pass", stored);
            Assert.Equal("account-pass", Turing.Decrypt(stored));
        }
    }
}

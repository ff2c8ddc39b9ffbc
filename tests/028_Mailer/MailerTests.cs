using System;
using Mailer.Core;
using Xunit;

namespace Enterprise.Tests.MailerTests
{
    public class MailerTests
    {
        [Fact]
        public void QueuedMailKeepsStatusAndPriorityInItsFlags()
        {
            var mail = new Mail(0, "a@b", "s", new byte[0], (int)Format.HTML, DateTime.Now, DateTime.Now, true, true, Priority.Highest);
            Assert.Equal(1 | 2 | 12, mail.Flags);

            mail.Priority = Priority.Low;
            mail.AnyTaskFailed = true;
            Assert.Equal(1 | 2 | 4 | 16, mail.Flags);

            var stored = new Mail(0, "a@b", "s", null, 0, 8 | 32, DateTime.Now, DateTime.Now);
            Assert.Equal(Priority.High, stored.Priority);
            Assert.True(stored.Sending);
            Assert.False(stored.Sent);
        }
    }
}

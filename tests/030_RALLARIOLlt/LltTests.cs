using System;
using RALLARIO.Llt;
using Xunit;

namespace Enterprise.Tests.LltTests
{
    public class LltTests
    {
        [Fact]
        public void CheckWithoutADatabaseRefuses()
        {
            // No server listens here: the licence check gives no result it could pass on.
            Assert.ThrowsAny<Exception>(() => RALLARIO.Llt.Llt.GetLltResult(1, 1, "Data Source=127.0.0.1,1;Initial Catalog=none;User ID=sa;Password=x;Connect Timeout=2"));
        }
    }
}

using RALLARIO.Net;
using Xunit;

namespace Enterprise.Tests.NetTests
{
    public class NetTests
    {
        [Fact]
        public void ArpLineOfADeviceModuleIsParsed()
        {
            Assert.True(ARPEntry.TryParse("10.215.16.200     00-50-c2-95-2a-01     dynamic", out var entry));
            Assert.Equal("10.215.16.200", entry.Ip.ToString());
            Assert.Equal("00-50-C2-95-2A-01", entry.Mac.ToString());
            Assert.True(MACAddress.IsTFMac(entry.Mac));
        }

        [Fact]
        public void MacOutsideTheModuleRangeOrMalformedIsRejected()
        {
            Assert.True(MACAddress.TryParse("00-50-C2-95-30-00", out var other));
            Assert.False(MACAddress.IsTFMac(other));
            Assert.False(MACAddress.TryParse("00:50:C2:95:20:01", out _));
            Assert.False(ARPEntry.TryParse("10.215.16.200 00-50-C2-95-2A dynamic", out _));
        }
    }
}

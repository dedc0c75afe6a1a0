using PocketUserCenter;
using Xunit;

namespace Tests
{
    public class PocketEncryptTests
    {
        [Fact]
        public void EncodeThenDecodeGivesTheTextBack()
        {
            string coded = PocketEncrypt.EncodeString("user=abc;vip=1");
            Assert.NotEqual("user=abc;vip=1", coded);
            Assert.Equal("user=abc;vip=1", PocketEncrypt.DecodeString(coded));
        }
    }
}

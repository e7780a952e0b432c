using OBDALIA.Utils;
using Xunit;

namespace OBDALIA.Tests
{
	public class CryptoTests
	{
		[Fact]
		public void RoundTripsWithTheInitKey()
		{
			Crypto.Init("key one");
			Assert.Equal("secret text", Crypto.DESDecrypt(Crypto.DESEncrypt("secret text")));
			Assert.Equal(Crypto.DESEncrypt("secret text"), Crypto.DESEncrypt("key one", "secret text"));
		}
	}

	public class GZipTests
	{
		[Fact]
		public void RoundTrips()
		{
			Assert.Equal("compressed text", GZip.Decompress(GZip.Compress("compressed text")));
		}
	}
}

/*
 * Checks that DES text round-trips under the Init key and under a key passed with each call, both
 * with and without Init.
 */
using System.Reflection;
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
			// Encrypting is deterministic: the per-call overload given the Init key produces the
			// same text as the Init-keyed call.
			Assert.Equal(Crypto.DESEncrypt("secret text"), Crypto.DESEncrypt("key one", "secret text"));
		}

		[Fact]
		public void DecryptsWithTheGivenKeyWithoutInitAndAfterInitWithAnother()
		{
			// Clears the private static provider by reflection, as if Init had never run.
			typeof(Crypto).GetField("_cryptoProvider", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			Assert.Equal("secret text", Crypto.DESDecrypt(Crypto.DESEncrypt("key two", "secret text"), "key two"));

			Crypto.Init("other key");
			Assert.Equal("secret text", Crypto.DESDecrypt(Crypto.DESEncrypt("key two", "secret text"), "key two"));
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

/*
 * Checks EncryptedSerializer round trips for every encrypt and compress pairing through Base64,
 * bytes and streams. It also covers the plain text form, cloning and hashing, and failure on
 * mismatched flags. ThreadedCloner is tested too, including an error from the provider reaching
 * the caller.
 */
using System;
using System.IO;
using System.Threading;
using OBDALIA.Example;
using OBDALIA.Serialization;
using Xunit;

namespace OBDALIA.Tests
{
	/// <summary>
	/// A record, so Assert.Equal compares by value and a clone counts as equal.
	/// </summary>
	public record Item
	{
		public string Name { get; set; }
		public int Count { get; set; }
	}

	/// <summary>
	/// Fails in both directions, to test that a provider's error reaches the caller.
	/// </summary>
	public class ThrowingProvider : ISerializationProvider
	{
		public void SerializeToStream(Stream s, object toSerialize) { throw new InvalidOperationException("cannot serialize"); }

		public T DeserializeFromStream<T>(Stream s) { throw new InvalidOperationException("cannot deserialize"); }
	}

	public class EncryptedSerializerTests
	{
		internal static readonly Item Sample = new Item { Name = "sword", Count = 3 };

		private readonly EncryptedSerializer<JsonSerializationProvider> _serializer = new EncryptedSerializer<JsonSerializationProvider>();

		/// <summary>
		/// xUnit builds a new instance for each test, so the key is set again before each one.
		/// </summary>
		public EncryptedSerializerTests()
		{
			EncryptedSerializer.Init("serializer key");
		}

		[Theory]
		[InlineData(true, true)]
		[InlineData(true, false)]
		[InlineData(false, true)]
		[InlineData(false, false)]
		public void RoundTripsAsBase64BytesAndStream(bool encrypt, bool compress)
		{
			Assert.Equal(Sample, _serializer.DeserializeFromBase64<Item>(_serializer.SerializeToBase64(Sample, encrypt, compress), encrypt, compress));
			Assert.Equal(Sample, _serializer.DeserializeFromBytes<Item>(_serializer.SerializeToBytes(Sample, encrypt, compress), encrypt, compress));

			// The written bytes go into a fresh MemoryStream so that reading starts at position
			// zero.
			var stream = new MemoryStream();
			_serializer.SerializeToStream(stream, Sample, encrypt, compress);
			Assert.Equal(Sample, _serializer.DeserializeFromStream<Item>(new MemoryStream(stream.ToArray()), encrypt, compress));
		}

		[Fact]
		public void TextFormIsTheProvidersPlainText()
		{
			string text = _serializer.SerializeToText(Sample);
			// The text form is the provider's JSON, with neither encryption nor compression
			// applied.
			Assert.Equal("{\"Name\":\"sword\",\"Count\":3}", text);
			Assert.Equal(Sample, _serializer.DeserializeFromText<Item>(text));
		}

		[Fact]
		public void ClonesAndHashes()
		{
			Item clone = _serializer.Clone(Sample);
			Assert.Equal(Sample, clone);
			Assert.NotSame(Sample, clone);
			// Equal content hashes the same, and a different Name changes the hash.
			Assert.Equal(_serializer.ComputeHash(Sample), _serializer.ComputeHash(clone));
			Assert.NotEqual(_serializer.ComputeHash(Sample), _serializer.ComputeHash(new Item { Name = "shield", Count = 3 }));
		}

		[Fact]
		public void ReadingWithOtherFlagsThanWritingFails()
		{
			string base64 = _serializer.SerializeToBase64(Sample, true, true);
			// Flags must match those used to write, and changing either one makes reading throw.
			Assert.ThrowsAny<Exception>(() => _serializer.DeserializeFromBase64<Item>(base64, false, true));
			Assert.ThrowsAny<Exception>(() => _serializer.DeserializeFromBase64<Item>(base64, true, false));
		}
	}

	public class ThreadedClonerTests
	{
		/// <summary>
		/// Starts a clone of Sample and polls IsCloning every millisecond until the worker is done.
		/// </summary>
		private static ThreadedCloner<Item, TSerializer> CloneAndWait<TSerializer>() where TSerializer : class, ISerializer, new()
		{
			var cloner = new ThreadedCloner<Item, TSerializer>();
			cloner.Clone(EncryptedSerializerTests.Sample);
			while (cloner.IsCloning)
				Thread.Sleep(1);

			return cloner;
		}

		[Fact]
		public void ClonedIsAnEqualCopy()
		{
			var cloner = CloneAndWait<EncryptedSerializer<JsonSerializationProvider>>();
			Assert.Equal(EncryptedSerializerTests.Sample, cloner.Cloned);
			Assert.NotSame(EncryptedSerializerTests.Sample, cloner.Cloned);
		}

		[Fact]
		public void ClonedRethrowsTheProvidersError()
		{
			var cloner = CloneAndWait<EncryptedSerializer<ThrowingProvider>>();
			// The worker's exception is kept and rethrown when Cloned is read.
			Assert.Throws<InvalidOperationException>(() => cloner.Cloned);
		}
	}
}

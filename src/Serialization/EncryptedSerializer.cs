/*
 * Turns objects into bytes, Base64 or UTF-8 text through a pluggable ISerializationProvider,
 * optionally compressing with GZip and encrypting with DES, and reverses the same pipeline on
 * read. Init must run first: it derives the DES key and IV from a passphrase and creates the SHA-1
 * hasher, all held in static fields shared by every call. The string, byte and Base64 helpers each
 * wrap a MemoryStream and delegate to the stream methods, which stack the crypto and GZip layers.
 * Clone and ComputeHash reuse the plain, unencrypted path.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using Ionic.Zlib;

namespace OBDALIA.Serialization
{
	public class EncryptedSerializer
	{
		#region Private Members
		
		/// <summary>
		/// Fixed salt, so a given key always derives the same DES key and IV across runs.
		/// </summary>
		private readonly static string SALT = "SALT_PLACEHOLDER";

		/// <summary>
		/// Null until Init runs, so encrypted calls and ComputeHash fail before that.
		/// </summary>
		private static DESCryptoServiceProvider _cryptoProvider;
		private static SHA1CryptoServiceProvider _hashProvider;
		#endregion

		#region Public Methods
		public static void Init(string key)
		{
			// Key and IV come from one derivation sequence in this order: first KeySize/8 bytes (8
			// for DES), then the next BlockSize/8 (8); swapping the two reads changes both values.
			var deriveBytes = new Rfc2898DeriveBytes(key, Encoding.ASCII.GetBytes(SALT));

			// Create a new DES CSP.
            _cryptoProvider = new DESCryptoServiceProvider();
			
			// Set the secret key for the DES algorithm.
			_cryptoProvider.Key = deriveBytes.GetBytes(_cryptoProvider.KeySize / 8);

			// Set the initialization vector for the DES algorithm.
			_cryptoProvider.IV = deriveBytes.GetBytes(_cryptoProvider.BlockSize / 8);

            _hashProvider = new SHA1CryptoServiceProvider();
		}
		
		public static string SerializeToBase64(ISerializationProvider serializer, object toSerialize, bool encrypt = true, bool compress = true) { return Convert.ToBase64String(EncryptedSerializer.SerializeToBytes(serializer, toSerialize, encrypt, compress)); }
		/// <summary>
		/// No encryption or compression here, so the text is the serializer's raw output decoded as
		/// UTF-8.
		/// </summary>
		public static string SerializeToText(ISerializationProvider serializer, object toSerialize) { return Encoding.UTF8.GetString(EncryptedSerializer.SerializeToBytes(serializer, toSerialize, false, false)); }
		public static byte[] SerializeToBytes(ISerializationProvider serializer, object toSerialize, bool encrypt = true, bool compress = true)
		{
			byte[] asBytes = null;
			using (var memoryStream = new System.IO.MemoryStream())
			{
				EncryptedSerializer.SerializeToStream(serializer, memoryStream, toSerialize, encrypt, compress);
				asBytes = memoryStream.ToArray();
			}

			return asBytes;
		}
		public static void SerializeToStream(ISerializationProvider serializer, System.IO.Stream stream, object toSerialize, bool encrypt = true, bool compress = true)
		{
			// Slot 0 holds the crypto layer and slot 1 the GZip layer, matching the dispose loops.
			IDisposable[] disposables = new IDisposable[2];
			try
			{
				Stream currentStream = stream;

				// Crypto wraps the target first and GZip wraps crypto, so written data is
				// compressed and then encrypted.
				if (encrypt)
				{
					CryptoStream cryptoStream = new CryptoStream(currentStream, _cryptoProvider.CreateEncryptor(), CryptoStreamMode.Write);
					disposables[0] = cryptoStream;
					currentStream = cryptoStream;
				}

				if (compress)
				{
					GZipStream zipStream = new GZipStream(currentStream, CompressionMode.Compress);
					disposables[1] = zipStream;
					currentStream = zipStream;
				}

                serializer.SerializeToStream(currentStream, toSerialize);
			}
			finally
			{
				// Disposal runs from slot 1 down: GZip must flush its last compressed block into
				// the crypto stream before that stream writes its final padded block.
				for (var i = 1; i >= 0; i--) { if (disposables[i] != null) { disposables[i].Dispose(); } }
			}
		}
		
		/// <summary>
		/// The encrypt and compress flags must match those used when the data was written.
		/// </summary>
		public static T DeserializeFromBase64<T>(ISerializationProvider serializer, string base64, bool encrypt = true, bool compress = true) where T : new() { return EncryptedSerializer.DeserializeFromBytes<T>(serializer, Convert.FromBase64String(base64), encrypt, compress); }
		public static T DeserializeFromText<T>(ISerializationProvider serializer, string text) where T : new() { return EncryptedSerializer.DeserializeFromBytes<T>(serializer, Encoding.UTF8.GetBytes(text), false, false); }
		public static T DeserializeFromBytes<T>(ISerializationProvider serializer, byte[] data, bool encrypt = true, bool compress = true) where T : new()
		{
			T deserialized;
			using (MemoryStream memoryStream = new MemoryStream(data))
			{
				deserialized = EncryptedSerializer.DeserializeFromStream<T>(serializer, memoryStream, encrypt, compress);
			}

			return deserialized;
		}
		public static T DeserializeFromStream<T>(ISerializationProvider serializer, System.IO.Stream stream, bool encrypt = true, bool compress = true) where T : new()
		{
			IDisposable[] disposables = new IDisposable[2];
			try
			{
				Stream currentStream = stream;

				if (encrypt)
				{
					// Mirrors the write order: bytes are decrypted first, then decompressed.
					CryptoStream cryptoStream = new CryptoStream(currentStream, _cryptoProvider.CreateDecryptor(), CryptoStreamMode.Read);
					disposables[0] = cryptoStream;
					currentStream = cryptoStream;
				}

				if (compress)
				{
					GZipStream zipStream = new GZipStream(currentStream, CompressionMode.Decompress);
					disposables[1] = zipStream;
					currentStream = zipStream;
				}


				return serializer.DeserializeFromStream<T>(currentStream);
			}
			finally
			{
				for (var i = 0; i < 2; i++) { if (disposables[i] != null) { disposables[i].Dispose(); } }
			}
		}

		/// <summary>
		/// Round-trips without encryption or compression, so the copy holds only what the
		/// serializer writes.
		/// </summary>
		public static T Clone<T>(ISerializationProvider serializer, T value) where T : new()
		{
			byte[] bytes = EncryptedSerializer.SerializeToBytes(serializer, value, false, false);
			return EncryptedSerializer.DeserializeFromBytes<T>(serializer, bytes, false, false);
		}

        /// <summary>
        /// Hashes the plain serialized bytes, so objects with identical serialized output get
        /// identical hashes.
        /// </summary>
        public static string ComputeHash(ISerializationProvider serializer, object obj) { return EncryptedSerializer.ComputeHash(EncryptedSerializer.SerializeToBytes(serializer, obj, false, false)); }
        public static string ComputeHash(byte[] data) { return Convert.ToBase64String(_hashProvider.ComputeHash(data)); }
		#endregion
	}
}

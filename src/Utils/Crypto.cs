using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace OBDALIA.Utils
{
	public static class Crypto
	{
		private static DESCryptoServiceProvider _cryptoProvider;
		private static readonly string SALT = "SALT_PLACEHOLDER";

		/// <summary>
		/// Initializes the service provider with the salted key, a basic mode and padding.
		/// </summary>
		public static void Init(string key)
		{
			_cryptoProvider = CreateProvider(key);
		}

		/// <summary>
		/// The same key always yields the same Key and IV, so data from DESEncrypt(key, data)
		/// decrypts with DESDecrypt(data, key).
		/// </summary>
		private static DESCryptoServiceProvider CreateProvider(string key)
		{
			var cryptoProvider = new DESCryptoServiceProvider();
			var deriveBytes = new Rfc2898DeriveBytes(key, Encoding.ASCII.GetBytes(SALT));

			cryptoProvider.Mode    = CipherMode.CBC;
			cryptoProvider.Padding = PaddingMode.PKCS7;

			// Key takes the first bytes of the derived stream and IV the next ones. With 64-bit
			// DES, that is bytes 0 to 7 for Key and bytes 8 to 15 for IV. Swapping the order
			// changes both and breaks decryption of existing data.
			cryptoProvider.Key = deriveBytes.GetBytes(cryptoProvider.KeySize / 8);
			cryptoProvider.IV  = deriveBytes.GetBytes(cryptoProvider.BlockSize / 8);
			return cryptoProvider;
		}

		/// <summary>
		/// Returns the encryption of data.
		/// </summary>
		/// <param name="data">Data to be encrypted.</param>
		/// <returns>Encrypted data object.</returns>
		public static string DESEncrypt (string data)
		{
			// Init must run first, or _cryptoProvider is null and this throws.
			return DESEncrypt(_cryptoProvider, data);
		}

		public static string DESEncrypt(string key, string data)
		{
			return DESEncrypt(CreateProvider(key), data);
		}

		private static string DESEncrypt(DESCryptoServiceProvider cryptoProvider, string data)
		{
			byte[] encrypted = null;
			ICryptoTransform cryptoEncrypt = cryptoProvider.CreateEncryptor();
			using (var memoryStream = new MemoryStream())
			{
				using (var encryptStream = new CryptoStream(memoryStream, cryptoEncrypt, CryptoStreamMode.Write))
				{
					using (var writer = new StreamWriter(encryptStream))
					{
						writer.Write(data);
					}
					// Read only after the writer is disposed. That closes the CryptoStream, which
					// writes the final padded block.
					encrypted = memoryStream.ToArray();
				}
			}
			return Convert.ToBase64String(encrypted);
		}

		/// <summary>
		/// Returns the decryption of data.
		/// </summary>
		/// <param name="data">data to be decrypted.</param>
		/// <param name="key">key it was encrypted with; without it, the key given to Init.</param>
		/// <returns>Decrypted data.</returns>
		public static string DESDecrypt(string data, string key = null)
		{
			// Input must be Base64 text as produced by DESEncrypt.
			byte[] bytes = Convert.FromBase64String(data);
            string text = null;

            ICryptoTransform cryptoDecrypt = (key == null ? _cryptoProvider : CreateProvider(key)).CreateDecryptor();
			using (var memoryStream = new MemoryStream(bytes))
			{
                using (var decryptStream = new CryptoStream(memoryStream, cryptoDecrypt, CryptoStreamMode.Read))
				{
					using (var reader = new StreamReader(decryptStream))
					{
                        text = reader.ReadToEnd();
					}
				}
			}
            return text;
        }
	}
}

/*
 * Binds one serialization provider type to the static EncryptedSerializer helpers, so callers can
 * use the ISerializer interface without passing a provider each time. Each method forwards its
 * arguments and adds the provider held in _provider. The encrypt and compress flags default to
 * true on every overload that takes them. The byte-array ComputeHash overload is the one call that
 * does not pass the provider.
 */
using System.IO;
using OBDALIA.Utils;
using UnityEngine;

namespace OBDALIA.Serialization
{
	public class EncryptedSerializer<TSerializationProvider> : ISerializer
		where TSerializationProvider : ISerializationProvider, new()
	{
		private ISerializationProvider _provider;

		public EncryptedSerializer()
		{
			// For a class provider the default is null, so a new instance is built. For a struct
			// provider its default value is used as is, boxed into the interface field.
			_provider = default(TSerializationProvider) == null ? new TSerializationProvider () : default(TSerializationProvider);
		}

		public string SerializeToBase64(object toSerialize, bool encrypt = true, bool compress = true)
		{
			return EncryptedSerializer.SerializeToBase64 (_provider, toSerialize, encrypt, compress);
		}

		public string SerializeToText(object toSerialize)
		{
			return EncryptedSerializer.SerializeToText (_provider, toSerialize);
		}

		public byte[] SerializeToBytes(object toSerialize, bool encrypt = true, bool compress = true)
		{
			return EncryptedSerializer.SerializeToBytes (_provider, toSerialize, encrypt, compress);
		}

		public void SerializeToStream(Stream stream, object toSerialize, bool encrypt = true, bool compress = true)
		{
			EncryptedSerializer.SerializeToStream (_provider, stream, toSerialize, encrypt, compress);
		}

		public T DeserializeFromBase64<T>(string base64, bool encrypt = true, bool compress = true) where T : new ()
		{
			return EncryptedSerializer.DeserializeFromBase64<T>(_provider, base64, encrypt, compress);
		}

		public T DeserializeFromText<T>(string json) where T : new ()
		{
			return EncryptedSerializer.DeserializeFromText<T>(_provider, json);
		}

		public T DeserializeFromBytes<T>(byte[] data, bool encrypt = true, bool compress = true) where T : new ()
		{
			return EncryptedSerializer.DeserializeFromBytes<T>(_provider, data, encrypt, compress);
		}

		public T DeserializeFromStream<T>(Stream stream, bool encrypt = true, bool compress = true) where T : new ()
		{
			return EncryptedSerializer.DeserializeFromStream<T>(_provider, stream, encrypt, compress);
		}

		public T Clone<T>(T value) where T : new ()
		{
			return EncryptedSerializer.Clone<T>(_provider, value);
		}

		public string ComputeHash(object obj)
		{
			return EncryptedSerializer.ComputeHash(_provider, obj);
		}

		public string ComputeHash(byte[] data)
		{
            // Hashing raw bytes takes no provider, so none is passed here.
            return EncryptedSerializer.ComputeHash(data);
		}
	}
}

/*
 * Contract for turning objects into Base64, text, bytes or a stream and back, plus cloning and
 * hashing. The encrypt and compress flags appear on every form except text.
 */
using System.IO;

namespace OBDALIA.Serialization
{
	public interface ISerializer
	{
		string SerializeToBase64(object toSerialize, bool encrypt, bool compress);

		string SerializeToText(object toSerialize);

		byte[] SerializeToBytes(object toSerialize, bool encrypt, bool compress);

		void SerializeToStream(Stream stream, object toSerialize, bool encrypt, bool compress);

		T DeserializeFromBase64<T>(string base64, bool encrypt, bool compress) where T : new ();

		T DeserializeFromText<T>(string json) where T : new ();

		T DeserializeFromBytes<T>(byte[] data, bool encrypt, bool compress) where T : new ();

		T DeserializeFromStream<T>(Stream stream, bool encrypt, bool compress) where T : new ();

		/// <summary>
		/// Like the deserializers, Clone requires T to have a parameterless constructor.
		/// </summary>
		T Clone<T>(T value) where T : new();

		string ComputeHash(object obj);

		string ComputeHash(byte[] data);
	}
}

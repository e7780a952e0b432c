using System.IO;
using System.Text.Json;
using OBDALIA.Serialization;

namespace OBDALIA.Example
{
	/// <summary>
	/// The caller's format backend for EncryptedSerializer: JSON through System.Text.Json.
	/// </summary>
	public class JsonSerializationProvider : ISerializationProvider
	{
		public void SerializeToStream (Stream s, object toSerialize)
		{
			JsonSerializer.Serialize(s, toSerialize, toSerialize.GetType());
		}

		public T DeserializeFromStream<T> (Stream s)
		{
			return JsonSerializer.Deserialize<T>(s);
		}
	}
}

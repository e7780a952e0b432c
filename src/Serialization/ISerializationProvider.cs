/*
 * Low-level format writer and reader that works directly on a stream.
 */
using System.IO;

namespace OBDALIA.Serialization
{
	public interface ISerializationProvider
	{
		void SerializeToStream (Stream s, object toSerialize);

		T DeserializeFromStream<T> (Stream s);
	}
}

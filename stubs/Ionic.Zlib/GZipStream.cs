// Stand-in for Ionic.Zlib's GZipStream (DotNetZip), whose package clashes with the enums in
// src/Ionic/Zlib: it hands the work on to the framework's GZipStream.
using System.IO;

namespace Ionic.Zlib
{
	public class GZipStream : System.IO.Compression.GZipStream
	{
		public GZipStream(Stream stream, CompressionMode mode)
			: base(stream, mode == CompressionMode.Compress ? System.IO.Compression.CompressionMode.Compress : System.IO.Compression.CompressionMode.Decompress)
		{
		}
	}
}

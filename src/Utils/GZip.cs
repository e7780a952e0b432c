using System;
using System.IO;
using System.Text;
using Ionic.Zlib;

namespace OBDALIA.Utils
{
	public static class GZip
	{
		#region GZip Methods
		
		/// <summary>
		/// Compresses the input string and returns the result with Base64 encoding
		/// </summary>
		/// <param name="data">The data.</param>
		public static string Compress (string data)
		{
			MemoryStream memoryStream = new MemoryStream();
			
			GZipStream zipStream = new GZipStream(memoryStream, CompressionMode.Compress);
			StreamWriter streamWriter = new StreamWriter(zipStream, Encoding.UTF8);
			
			streamWriter.Write(data);
			// Close flushes the writer and closes the GZipStream, which writes the gzip trailer.
			// ToArray before this would return truncated data.
			streamWriter.Close();
			
			return Convert.ToBase64String(memoryStream.ToArray());
		}

		/// <summary>
		/// Decompresses the input data and returns the result
		/// </summary>
		/// <param name="data">The data.</param>
		public static string Decompress (string data)
		{
			// Expects Base64 output of Compress. Both sides use UTF-8.
			var compressedData = Convert.FromBase64String(data);

			var zipStream = new GZipStream(new MemoryStream(compressedData), CompressionMode.Decompress);
			StreamReader streamReader = new StreamReader(zipStream, Encoding.UTF8);

			return streamReader.ReadToEnd();
		}
		#endregion
	}
}

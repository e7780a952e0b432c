namespace Ionic.Zlib
{
	/// <summary>
	/// Result of one deflate step, telling the caller whether more input or output is needed.
	/// </summary>
	internal enum BlockState
	{
		NeedMore = 0,           // block not completed, need more input or more output
		BlockDone,              // block flush performed
		FinishStarted,          // finish started, need only more output at next deflate
		FinishDone              // finish done, accept no more input or output
	}

	public enum CompressionMode { Compress = 0, Decompress = 1 }
	public enum CompressionStrategy
	{
		Default = 0,
		Filtered = 1,
		HuffmanOnly = 2,
	}

	internal enum DeflateFlavor { Store, Fast, Slow }

	public enum FlushType { None, Partial, Sync, Full, Finish }

	/// <summary>
	/// Values are the container formats' internal tags, not zero-based indices.
	/// </summary>
	internal enum ZlibStreamFlavor { ZLIB = 1950, DEFLATE = 1951, GZIP = 1952 }
}

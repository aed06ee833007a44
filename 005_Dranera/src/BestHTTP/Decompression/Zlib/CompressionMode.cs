/*
 * Chooses between compressing and decompressing, with Compress as the zero default.
 */
namespace BestHTTP.Decompression.Zlib
{
	public enum CompressionMode
	{
		Compress = 0,
		Decompress = 1
	}
}

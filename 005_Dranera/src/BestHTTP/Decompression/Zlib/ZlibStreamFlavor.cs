/*
 * Internal choice among ZLIB, DEFLATE and GZIP stream formats; the three values are consecutive.
 */
namespace BestHTTP.Decompression.Zlib
{
	internal enum ZlibStreamFlavor
	{
		ZLIB = 1950,
		DEFLATE = 1951,
		GZIP = 1952
	}
}

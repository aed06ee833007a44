/*
 * Internal deflate variants, named store, fast and slow, with Store as zero.
 */
namespace BestHTTP.Decompression.Zlib
{
	internal enum DeflateFlavor
	{
		Store = 0,
		Fast = 1,
		Slow = 2
	}
}

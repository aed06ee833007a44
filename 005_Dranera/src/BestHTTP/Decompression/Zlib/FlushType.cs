/*
 * Flush levels for a Zlib operation, from None through Partial, Sync and Full to Finish.
 */
namespace BestHTTP.Decompression.Zlib
{
	public enum FlushType
	{
		None = 0,
		Partial = 1,
		Sync = 2,
		Full = 3,
		Finish = 4
	}
}

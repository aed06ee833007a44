/*
 * How a request form is encoded: automatic, URL-encoded, multipart, or Unity.
 */
namespace BestHTTP.Forms
{
	public enum HTTPFormUsage
	{
		Automatic = 0,
		UrlEncoded = 1,
		Multipart = 2,
		Unity = 3
	}
}

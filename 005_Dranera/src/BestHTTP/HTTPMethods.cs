/*
 * The HTTP verbs a request can use, with Get as the zero default.
 */
namespace BestHTTP
{
	public enum HTTPMethods
	{
		Get = 0,
		Head = 1,
		Post = 2,
		Put = 3,
		Delete = 4,
		Patch = 5
	}
}

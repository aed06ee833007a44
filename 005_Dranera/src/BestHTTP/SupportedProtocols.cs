/*
 * Internal protocol kinds, plain HTTP or WebSocket, with HTTP as zero.
 */
namespace BestHTTP
{
	internal enum SupportedProtocols
	{
		HTTP = 0,
		WebSocket = 1
	}
}

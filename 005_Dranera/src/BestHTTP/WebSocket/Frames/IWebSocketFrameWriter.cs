/*
 * Contract for a WebSocket frame that reports its frame type and builds its bytes.
 */
namespace BestHTTP.WebSocket.Frames
{
	public interface IWebSocketFrameWriter
	{
		WebSocketFrameTypes Type { get; }

		byte[] Get();
	}
}

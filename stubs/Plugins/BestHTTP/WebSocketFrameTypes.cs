// Stand-in for the BestHTTP plugin: the websocket frame kinds, named by the client's BestHTTP copy.
namespace BestHTTP.WebSocket.Frames
{
    public enum WebSocketFrameTypes
    {
    }
}

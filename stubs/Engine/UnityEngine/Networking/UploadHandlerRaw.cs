// Stand-in for the Unity engine: the body of a UnityWebRequest.
namespace UnityEngine.Networking
{
    public class UploadHandlerRaw
    {
        public UploadHandlerRaw(byte[] data)
        {
            this.data = data;
        }

        public byte[] data { get; private set; }

        public string contentType { get; set; }
    }
}

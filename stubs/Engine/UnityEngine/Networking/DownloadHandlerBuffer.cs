// Stand-in for the Unity engine: the answer of a UnityWebRequest, read as text.
namespace UnityEngine.Networking
{
    public class DownloadHandlerBuffer
    {
        internal HttpExchange Source { get; set; }

        public string text
        {
            get { return Source != null && Source.IsDone ? Source.Text : string.Empty; }
        }
    }
}

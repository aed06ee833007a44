// Stand-in for the Unity engine: TextAsset, a text file loaded from Resources.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly string content;

        internal TextAsset(string content)
        {
            this.content = content;
        }

        public string text
        {
            get { return content; }
        }
    }
}

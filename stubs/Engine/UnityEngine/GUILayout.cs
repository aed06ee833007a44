// Stand-in for the Unity engine: GUILayout, laid-out immediate-mode controls (nothing is drawn, nothing is pressed).
namespace UnityEngine
{
    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect)
        {
        }

        public static void EndArea()
        {
        }

        public static void Label(string text)
        {
        }

        public static bool Button(string text)
        {
            return false;
        }
    }
}

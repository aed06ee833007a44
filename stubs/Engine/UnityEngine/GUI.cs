// Stand-in for the Unity engine: GUI, immediate-mode controls (nothing is drawn, nothing is pressed).
namespace UnityEngine
{
    public static class GUI
    {
        public static bool Button(Rect position, string text)
        {
            return false;
        }
    }
}

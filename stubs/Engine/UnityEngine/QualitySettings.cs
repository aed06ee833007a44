// Stand-in for the Unity engine: QualitySettings, the graphics quality level (the lowest, 0).
namespace UnityEngine
{
    public static class QualitySettings
    {
        public static int GetQualityLevel()
        {
            return 0;
        }
    }
}

// Stand-in for the Unity engine: Time, game time advanced by a fixed step each frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        internal static double levelLoadedAt;

        public static float deltaTime
        {
            get { return EngineLoop.Step; }
        }

        public static float time
        {
            get { return (float)now; }
        }

        public static float timeSinceLevelLoad
        {
            get { return (float)(now - levelLoadedAt); }
        }
    }
}

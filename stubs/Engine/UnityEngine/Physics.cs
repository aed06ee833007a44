// Stand-in for the Unity engine: Physics, the physics settings.
namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity
        {
            get { return new Vector3(0f, -9.81f, 0f); }
        }
    }
}

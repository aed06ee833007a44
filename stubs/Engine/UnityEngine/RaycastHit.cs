// Stand-in for the Unity engine: RaycastHit, where a ray hit something.
namespace UnityEngine
{
    public struct RaycastHit
    {
        public Vector3 point { get; set; }
    }
}

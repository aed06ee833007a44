// Stand-in for the Unity engine: Collider, a physics shape (it keeps its settings; nothing collides).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>
        /// The shape has no size here: a point at the object's position.
        /// </summary>
        public Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }
    }
}

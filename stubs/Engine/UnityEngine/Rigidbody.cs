// Stand-in for the Unity engine: Rigidbody, a physics body (it keeps its settings; nothing is simulated).
namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }

        public Vector3 angularVelocity { get; set; }

        public bool isKinematic { get; set; }

        public bool useGravity { get; set; } = true;
    }
}

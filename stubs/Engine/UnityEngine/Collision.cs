// Stand-in for the Unity engine: Collision, what OnCollisionEnter receives (no collisions happen here).
namespace UnityEngine
{
    public class Collision
    {
    }
}

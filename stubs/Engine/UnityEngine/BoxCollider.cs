// Stand-in for the Unity engine: BoxCollider, a box-shaped Collider.
namespace UnityEngine
{
    public class BoxCollider : Collider
    {
    }
}

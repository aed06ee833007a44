// Stand-in for the Unity engine: Light, a light source (nothing is lit).
namespace UnityEngine
{
    public class Light : Behaviour
    {
    }
}

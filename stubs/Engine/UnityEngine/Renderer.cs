// Stand-in for the Unity engine: Renderer, the drawing of a mesh with its materials (nothing is drawn).
namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material[] materials { get; set; } = new Material[0];
    }
}

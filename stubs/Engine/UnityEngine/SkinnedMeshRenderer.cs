// Stand-in for the Unity engine: SkinnedMeshRenderer, the Renderer of an animated mesh.
namespace UnityEngine
{
    public class SkinnedMeshRenderer : Renderer
    {
    }
}

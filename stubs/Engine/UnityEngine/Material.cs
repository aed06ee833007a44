// Stand-in for the Unity engine: Material, the look of a surface (it keeps its colour).
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color { get; set; } = Color.white;
    }
}

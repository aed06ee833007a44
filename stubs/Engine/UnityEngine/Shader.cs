// Stand-in for the Unity engine: Shader, the global shader settings.
namespace UnityEngine
{
    public class Shader : Object
    {
        public static int globalMaximumLOD { get; set; } = int.MaxValue;
    }
}

// Stand-in for the Unity engine: LOD, one level of detail of a LODGroup.
namespace UnityEngine
{
    public struct LOD
    {
        public float screenRelativeTransitionHeight;

        public Renderer[] renderers;

        public LOD(float screenRelativeTransitionHeight, Renderer[] renderers)
        {
            this.screenRelativeTransitionHeight = screenRelativeTransitionHeight;
            this.renderers = renderers;
        }
    }
}

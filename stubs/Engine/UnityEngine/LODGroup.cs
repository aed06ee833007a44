// Stand-in for the Unity engine: LODGroup, levels of detail of a model (it keeps them).
namespace UnityEngine
{
    public class LODGroup : Component
    {
        private LOD[] lods = new LOD[0];

        public void SetLODS(LOD[] scriptingLODs)
        {
            lods = scriptingLODs;
        }
    }
}

// Stand-in for the Unity engine: LayerMask, layer names and numbers.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        private static readonly Dictionary<string, int> Layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
        };

        /// <summary>
        /// The built-in layers keep their numbers; any other name gets the next free user layer (8..31) the
        /// first time it is asked for, -1 when they are used up.
        /// </summary>
        public static int NameToLayer(string layerName)
        {
            if (!Layers.TryGetValue(layerName, out int layer))
            {
                layer = Layers.Count - 5 + 8;
                layer = layer <= 31 ? layer : -1;
                if (layer >= 0)
                {
                    Layers[layerName] = layer;
                }
            }
            return layer;
        }
    }
}

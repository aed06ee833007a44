// Stand-in for the NGUI plugin: a panel holding its alpha, depth and clip region.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;

    public int depth;

    public UIDrawCall.Clipping clipping;

    /// <summary>
    /// Centre x, y and size z (width), w (height) of the visible area in panel space.
    /// </summary>
    public Vector4 baseClipRegion;

    /// <summary>
    /// The panel keeps no scroll offset apart from its transform, so the final region is the base one.
    /// </summary>
    public Vector4 finalClipRegion
    {
        get { return baseClipRegion; }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }
}

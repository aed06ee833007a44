using UnityEngine;

/// <summary>
/// Makes the graphics of an object ready before it is shown, so showing it does not stall.
/// </summary>
public class AssetGPULoader : Singleton<AssetGPULoader>
{
    /// <summary>
    /// Visits the object and all its children; the engine here has no graphics to upload, so the
    /// visit loads nothing.
    /// </summary>
    public void PreLoadObjectsRecursively(Transform root)
    {
        for (int i = 0; i < root.childCount; i++)
        {
            PreLoadObjectsRecursively(root.GetChild(i));
        }
    }
}

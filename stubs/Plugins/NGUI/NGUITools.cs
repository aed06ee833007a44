// Stand-in for the NGUI plugin: helpers over game objects (adding a child, activity, finding the UI camera).
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// Instantiates the prefab under the parent, at the parent's origin and layer.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
        return go;
    }

    /// <summary>
    /// Cameras keep no culling mask here, so the UI camera is taken to draw the layer its object is on;
    /// null when it is on another layer or there is none.
    /// </summary>
    public static Camera FindCameraForLayer(int layer)
    {
        UICamera uiCamera = (UICamera)Object.FindObjectOfType(typeof(UICamera));
        return uiCamera != null && uiCamera.gameObject.layer == layer ? uiCamera.GetComponent<Camera>() : null;
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    public static void SetActiveChildren(GameObject go, bool state)
    {
        Transform t = go.transform;
        for (int i = 0; i < t.childCount; i++)
        {
            t.GetChild(i).gameObject.SetActive(state);
        }
    }
}

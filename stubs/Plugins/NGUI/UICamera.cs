// Stand-in for the NGUI plugin: the UI camera, which sends input events (OnClick, OnPress, OnDrag…) to the touched objects.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static Camera currentCamera;

    /// <summary>
    /// Sends an input event the way a touch would, e.g. Notify(button, "OnClick", null) clicks the button.
    /// </summary>
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (NGUITools.GetActive(go))
        {
            go.transform.SendMessage(funcName, obj);
        }
    }
}

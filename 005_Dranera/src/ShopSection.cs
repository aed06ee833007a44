using UnityEngine;

/// <summary>
/// A tab of the shop popup; it is active while its content is the one shown.
/// </summary>
public sealed class ShopSection : MonoBehaviour
{
    [SerializeField]
    private GameObject content;

    public bool IsActive
    {
        get { return content.activeInHierarchy; }
    }
}

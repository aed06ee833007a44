using UnityEngine;

/// <summary>
/// Front and back sides of a shop product view; one of them is shown at a time.
/// </summary>
public sealed class ShopProductViewSideFlipping : MonoBehaviour
{
    [SerializeField]
    [Tooltip("Root of the front side of the view.")]
    private GameObject frontSide;

    [SerializeField]
    [Tooltip("Root of the back side of the view.")]
    private GameObject backSide;

    public bool IsFrontSide { get; private set; } = true;

    /// <summary>
    /// Turns the view to the given side.
    /// </summary>
    public void FlipToSide(bool isFrontSide)
    {
        SetSide(isFrontSide);
    }

    public void SetSide(bool isFrontSide)
    {
        IsFrontSide = isFrontSide;
        frontSide.SetActive(isFrontSide);
        backSide.SetActive(!isFrontSide);
    }
}

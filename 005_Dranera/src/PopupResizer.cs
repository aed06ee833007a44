using UnityEngine;

/// <summary>
/// Fits the height of a popup's background to its content, with padding above and below.
/// </summary>
public class PopupResizer : MonoBehaviour
{
    [SerializeField]
    private UIWidget background;

    [SerializeField]
    private Transform content;

    [SerializeField]
    private int padding = 20;

    public void UpdatePopupHeight()
    {
        Bounds contentBounds = NGUIMath.CalculateRelativeWidgetBounds(content);
        background.SetDimensions(background.width, Mathf.RoundToInt(contentBounds.size.y) + 2 * padding);
    }
}

using UnityEngine;

/// <summary>
/// Marks the icon of an icon label that is sized with the label's font.
/// </summary>
public class IconFontSize : MonoBehaviour
{
}

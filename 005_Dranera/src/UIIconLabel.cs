/*
 * Holds serialized references to a value label, an icon sprite and an IconFontSize. Initialize has
 * an empty body.
 */
using UnityEngine;

public class UIIconLabel : MonoBehaviour
{
    [SerializeField]
    protected UILabel valueLabel;

    [SerializeField]
    protected UISprite iconSprite;

	[SerializeField]
    protected IconFontSize IconFontSize;

    public void Initialize()
    {
	}
}

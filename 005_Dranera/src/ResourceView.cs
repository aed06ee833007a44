using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// Shows an amount of one resource with the resource's icon.
/// </summary>
public sealed class ResourceView : MonoBehaviour
{
    [SerializeField]
    private UISprite icon;

    [SerializeField]
    private UILabel amountLabel;

    public void ShowResource(ResourceType resource, int amount)
    {
        icon.spriteName = string.Format("Icon{0}", resource);
        amountLabel.text = FormatNumberWithDelimiters.GetFormatedLongInteger(amount);
    }
}

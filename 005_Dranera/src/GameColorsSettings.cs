using UnityEngine;

/// <summary>
/// Colours of the game's UI; the resource offer colours are listed in the order of the offer
/// types.
/// </summary>
public class GameColorsSettings : MonoBehaviour
{
    [SerializeField]
    private Color[] resourceOfferColors;

    public Color GetResourceOfferColor(ResourceOfferProductType offerType)
    {
        return resourceOfferColors[(int)offerType];
    }
}

using UnityEngine;

/// <summary>
/// Shows a price: its amount and the icon of what it is paid in. A money price shows gold when it
/// has any, and cash otherwise.
/// </summary>
public sealed class PriceView : MonoBehaviour
{
    [SerializeField]
    private UILabel amountLabel;

    [SerializeField]
    private UISprite currencyIcon;

    public void ShowPrice(Price price)
    {
        currencyIcon.gameObject.SetActive(!price.IsRealCurrency);

        if (price.IsRealCurrency)
        {
            amountLabel.text = string.Format("{0} USD", price.RealCurrencyPrice);
            return;
        }

        int amount;
        switch (price.Type)
        {
            case PriceType.Stars:
                amount = price.ResourceAmount;
                currencyIcon.spriteName = "IconStar";
                break;
            case PriceType.SoldierExperience:
                amount = price.ResourceAmount;
                currencyIcon.spriteName = "IconSoldierExperience";
                break;
            default:
                bool isGold = price.InGameCurrency.Real > 0;
                amount = isGold ? price.InGameCurrency.Real : price.InGameCurrency.Virtual;
                currencyIcon.spriteName = isGold ? "IconRealMoney" : "IconVirtualMoney";
                break;
        }

        amountLabel.text = FormatNumberWithDelimiters.GetFormatedLongInteger(amount);
    }
}

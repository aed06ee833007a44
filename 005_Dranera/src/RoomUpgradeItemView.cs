/*
 * Shop card for one room improvement, with a front side (price, level, lock) and a back side
 * (parameter details) that are flipped by scale tweens. Initialize casts the product info, stores
 * the improvement and its config, lets the base call SetupView, and then resets every sibling card
 * to its front side. The info button flips this card over and flips its active siblings back. On
 * the front, a click buys the upgrade or shows a hint; on the back, a click flips the card back.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;

using System.Collections;
using System.Globalization;
using UnityEngine;

public class RoomUpgradeItemView : ShopItemView
{
    [SerializeField]
    protected UISprite priceSprite;

    [SerializeField]
    protected UIEventButton showInfoButton;

    [SerializeField]
    protected UILabel backSideNameLabel;

    [SerializeField]
    protected UILabel descriptionLabel;
    
    [SerializeField]
    protected UILabel levelLabel;

    [SerializeField]
    protected RoomImprovementParameterView[] improvementParameters;

    [SerializeField]
    protected GameObject frontSideRoot;

    [SerializeField]
    protected GameObject backSideRoot;

    [SerializeField]
    protected GameObject lockObject;

    /// <summary>
    /// Total flip time in seconds; the shrink half and the grow half each take rotateTime / 2,
    /// which is 0.15 s by default.
    /// </summary>
    [SerializeField]
    protected float rotateTime = 0.300f;

    [SerializeField]
    protected Color hqColor = new Color(85f / 255f, 140f / 255f, 34 / 255f);

    [SerializeField]
    protected Color gymColor = new Color(255f / 255f, 164f / 255f, 46 / 255f);

    [SerializeField]
    protected Color hospitalColor = new Color(42f / 255f, 141f / 255f, 209 / 255f);

    [SerializeField]
    protected Color warehouseColor = new Color(255f / 255f, 110f / 255f, 81 / 255f);

    protected RoomImprovement improvement;

    protected RoomImprovementConfig improvementConfig;

    /// <summary>
    /// True while the front side is shown or is being flipped to; OnClick uses it to choose between
    /// buying and flipping back.
    /// </summary>
    protected bool front = true;

    protected bool inTween;

    protected void Start()
    {
        backSideRoot.SetActive(false);
        frontSideRoot.SetActive(true);
        // The back side starts at zero width so that the first flip can grow it from the middle.
        backSideRoot.transform.localScale = new Vector3(0f, 1f, 1f);
        showInfoButton.Click += ShowInfo;
    }

    public override void Initialize(ShopProductInfo productInfo)
    {
        // Throws InvalidCastException for any other product type. The fields are set before
        // base.Initialize because that call runs SetupView, which reads them.
        var productInfoImprovement = (RoomImprovementProductInfo)productInfo;
        this.improvement = productInfoImprovement.Improvement;
        this.improvementConfig = productInfoImprovement.ImprovementConfig;

        base.Initialize(productInfo);

        // Resets every card under the same parent, inactive ones included, so no card is left
        // flipped after any card is initialized.
        this.ResetAll();
    }

    public override void UpdatePriceColor(IHasMoney wallet)
    {
        if (!ProductInfo.IsInAppPurchase)
        {
            var money = wallet.Money;
            // Works like the base check, except that the improvement's state can override the
            // wallet result.
            Color priceColor = this.GetPriceColor(money, ProductInfo.Price.InGameCurrency);
            priceLabel.color = priceColor;
        }
    }

    private Color GetPriceColor(Money money, Money price)
    {
        // Later checks take precedence: a locked upgrade always gets the not-enough colour, and a
        // fully upgraded one always gets the default colour. For example, a maxed improvement with
        // no money still shows the default colour.
        var color = money.IsEnough(price) ? this.defaultPriceColor : this.notEnoughMoneyPriceColor;
        
        if (!improvement.UpgradeAvailable)
        {
            color = notEnoughMoneyPriceColor;
        }

        if (improvement.FullyUpgraded)
        {
            color = defaultPriceColor;
        }

        return color;
    }

    protected override void SetupView()
    {
        base.SetupView();

        // The card shows the next level, capped at MaxLevel: level 2 of 5 gives 3, while level 5
        // of 5 stays 5.
        int currentUpgradeLevel = Mathf.Clamp(improvement.Level + 1, 0, improvement.MaxLevel);

        // The localisation keys are built from the numeric improvement id and, for the
        // description, from the level shown.
        backSideNameLabel.text = Loc.GetFormatedTranslation("Rooms", string.Format("Improvement{0}DisplayName", (int)improvement.Id));
        descriptionLabel.text = Loc.GetFormatedTranslation("Rooms", string.Format("Improvement{0}Description{1}", (int)improvement.Id, currentUpgradeLevel));
        levelLabel.text = Loc.GetFormatedTranslation("PopupShop", "UpgradeLevel",
            currentUpgradeLevel.ToString(CultureInfo.InvariantCulture),
            improvement.MaxLevel.ToString(CultureInfo.InvariantCulture));

        // There are three states: a purchasable upgrade shows its virtual price, a fully upgraded
        // one shows the max-level text and hides the level, and otherwise the card is locked and
        // names the required player rank.
        if (improvement.UpgradeAvailable)
        {
            lockObject.SetActive(false);
            priceSprite.spriteName = "IconVirtualMoney";
            priceLabel.text = FormatNumberWithDelimiters.GetFormatedDouble(improvement.UpgradeCost.Virtual, ',', '.', 3, 2);
        }
        else if (improvement.FullyUpgraded)
        {
            lockObject.SetActive(false);
            levelLabel.gameObject.SetActive(false);
            priceSprite.spriteName = "ShopItemFullyUpgraded";
            priceLabel.text = Loc.GetTranslation("PopupShop", "MaxLevel");
        }
        else
        {
            lockObject.SetActive(true);
            levelLabel.gameObject.SetActive(true);

            var playerRankFormatedName = Loc.GetTranslation("Ranks", improvement.PlayerRankToUpgrade.ToString());
            priceLabel.text = Loc.GetFormatedTranslation("PopupShop", "RankRequired", playerRankFormatedName);

            // The sprite name is the enum name of the required rank, so each rank needs a sprite
            // with that name.
            priceSprite.spriteName = improvement.PlayerRankToUpgrade.ToString();
        }

        // The picture uses the icon from the configuration of the level shown, which is the next
        // level or the max level.
        var currentLevelConfigditionName = improvementConfig.GetLevelConfiguration(currentUpgradeLevel);
        productPicture.spriteName = currentLevelConfigditionName.IconId;

        productPicture.MakePixelPerfect();
        priceSprite.MakePixelPerfect();
        priceSprite.cachedTransform.localScale = Vector3.one * 0.926f;

        GetComponent<UIButton>().enabled = improvement.UpgradeAvailable;

        FillParameters();
        SetBackgroundColor();
    }

    private void SetBackgroundColor()
    {
        // Rooms other than these four keep their current background colours.
        switch (improvement.ContainingRoom.Id)
        {
            case RoomName.Gym:
                SetWidgetsColor(productBackground, gymColor);
                break;
            case RoomName.Headquarters:
                SetWidgetsColor(productBackground, hqColor);
                break;
            case RoomName.Hospital:
                SetWidgetsColor(productBackground, hospitalColor);
                break;
            case RoomName.Warehouse:
                SetWidgetsColor(productBackground, warehouseColor);
                break;
        }
    }

    private void FillParameters()
    {
        var parameters = improvementConfig.Parameters;
        // Walks every parameter view slot: slots past the config's parameter count are hidden, and
        // the rest are filled in order.
        for (var i = 0; i < improvementParameters.Length; i++)
        {
            var outOfRange = i >= parameters.Count;
            var improvementParameterView = improvementParameters[i];
            improvementParameterView.gameObject.SetActive(!outOfRange);
            
            if (outOfRange)
            {
                continue;
            }

            var parameter = parameters[i];
            var parameterName = this.GetParameterTranslation(improvement.Id, parameter.Name);
            var value = this.GetImprovementParameterValue(parameter);

            // Below the max level, each row shows the current value and the gain of the next
            // level; at the max level, it shows only the current value.
            if (!improvement.FullyUpgraded)
            {
                var deltha = this.GetImprovementParameterAdditionalValue(parameter);

                // fix fo a removal of bar (turret radius config level 0 value is 0, so spec config in the first level)
                if (improvement.Id == RoomImprovementName.TurretPrice && improvement.Level == 0)
                {
                    improvementParameterView.Initialize(parameterName, deltha);    
                }
                else
                {
                    improvementParameterView.Initialize(parameterName, value, deltha);
                }
            }
            else
            {
                improvementParameterView.Initialize(parameterName, value);
            }
        }
    }

    private string GetImprovementParameterAdditionalValue(RoomImprovementParameter parameter)
    {
        // This is the gain of the next level: a value of 10 at the current level and 15 at the
        // next gives 5, which is then formatted for this improvement and parameter.
        double levelDeltha = parameter.GetValue(improvement.Level + 1) - parameter.GetValue(improvement.Level);
        var nextLevelValueString = UpgradeParameterConverter.GetParameterString(improvement.Id, parameter.Name, levelDeltha);
        return nextLevelValueString;
    }

    private string GetImprovementParameterValue(RoomImprovementParameter parameter)
    {
        double currentValue = parameter.GetValue(improvement.Level);

        // fix fo a removal of bar (turret radius config level 0 value is 0, so spec config in the first level)
        if (improvement.Id == RoomImprovementName.TurretPrice && parameter.Name == RoomImprovementParameterName.Value1)
        {
            // Shows the configured value minus one for this parameter, so a configured 4 is shown
            // as 3.
            currentValue--;
        }

        var currentValueString = UpgradeParameterConverter.GetParameterString(improvement.Id, parameter.Name, currentValue);
        return currentValueString;
    }

    private string GetParameterTranslation(RoomImprovementName improvementName, RoomImprovementParameterName parameterName)
    {
        return Loc.GetTranslation("Rooms", string.Format("Improvement{0}Parameter{1}DisplayName", (int)improvementName, (int)parameterName));
    }

    private void ShowInfo()
    {
        // Stops this card's unfinished flip coroutine so that it cannot swap the sides after the
        // new flip starts.
        StopAllCoroutines();

        // Other cards flip back first, so this card is the only one left turning to its back.
        HideAllExceptMe();

        StartCoroutine("ShowInfoCoroutine");
    }

    private void HideInfo()
    {
        StopAllCoroutines();

        StartCoroutine("HideInfoCoroutine");
    }

    private void HideAllExceptMe()
    {
        // Only active sibling cards are searched here, unlike ResetAll, which includes inactive
        // ones.
        var items = transform.parent.GetComponentsInChildren<RoomUpgradeItemView>();

        foreach (var item in items)
        {
            if (item != this)
            {
                item.HideInfo();
            }
        }
    }

    private void ResetAll()
    {
        var items = transform.parent.GetComponentsInChildren<RoomUpgradeItemView>(true);
        
        foreach (var item in items)
        {
            item.Reset();
        }
    }

    /// <summary>
    /// Snaps the card to its front side at full scale with no animation. The tweens are destroyed
    /// first so that a half-finished one cannot keep changing the scale.
    /// </summary>
    private void Reset()
    {
        StopAllCoroutines();

        CleanFromTween(frontSideRoot);
        CleanFromTween(backSideRoot);
        frontSideRoot.SetActive(true);

        backSideRoot.SetActive(false);
        backSideRoot.transform.localScale = Vector3.one;
        frontSideRoot.transform.localScale = Vector3.one;
        front = true;
    }

    protected override void OnClick()
    {
        // On the front side a click buys the upgrade when possible and otherwise shows a hint
        // explaining why not; on the back side any click flips the card back.
        if (front)
        {
            if (improvement.UpgradeAvailable)
            {
                base.OnClick();
            }
            else if (improvement.FullyUpgraded)
            {
                Singleton<UIHintController>.Instance.ShowHint(
                        Loc.GetTranslation("Hints", "Hint10"),
                        Color.white);
            }
            else
            {
                var rankFormatedName = Loc.GetTranslation("Ranks", improvement.PlayerRankToUpgrade.ToString());
                Singleton<UIHintController>.Instance.ShowHint(
                    Loc.GetFormatedTranslation("Hints", "Hint9 {0}", rankFormatedName),
                    Color.white);
            }
        }
        else
        {
            HideInfo();
        }
    }

    private IEnumerator ShowInfoCoroutine()
    {
        // The flag changes at once, so a click made during the animation already counts as a
        // back-side click and starts the flip back.
        front = false;
        // In the first half the front shrinks to zero width; then the sides swap and the back
        // grows to full width.
        TweenScale.Begin(frontSideRoot, rotateTime / 2, new Vector3(0f, 1f, 1f));
        yield return new WaitForSeconds(rotateTime / 2);
        frontSideRoot.SetActive(false);
        backSideRoot.SetActive(true);
        TweenScale.Begin(backSideRoot, rotateTime / 2, new Vector3(1f, 1f, 1f));
        yield return new WaitForSeconds(rotateTime / 2);
    }

    private IEnumerator HideInfoCoroutine()
    {
        front = true;
        TweenScale.Begin(backSideRoot, rotateTime / 2, new Vector3(0f, 1f, 1f));
        yield return new WaitForSeconds(rotateTime / 2);
        frontSideRoot.SetActive(true);
        backSideRoot.SetActive(false);
        TweenScale.Begin(frontSideRoot, rotateTime / 2, new Vector3(1f, 1f, 1f));
        yield return new WaitForSeconds(rotateTime / 2);
    }

    private void CleanFromTween(GameObject go)
    {
        var tween = go.GetComponent<TweenScale>();
        if (tween)
        {
            // DestroyImmediate removes the tween in the same frame, so it cannot apply another
            // scale step after Reset.
            DestroyImmediate(tween);
        }
    }
}

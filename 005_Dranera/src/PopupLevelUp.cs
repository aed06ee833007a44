/*
 * Lets the player spend soldier experience to raise a soldier by one level. Setup caches the
 * soldier and shows the next level in the caption, the maximum level for the grade, the experience
 * still missing and a stats preview for one level up. The button starts the level-up when the
 * player's experience covers the price, or opens the cannot-cover dialog, whose purchase and
 * video-ad paths both lead to the same start. On success the popup either refreshes itself for the
 * following level or, at the grade's maximum level, closes and may open the grade-up popup.
 */
using Dranera.PocketTroopers.Common.Utils;
using UnityEngine;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Utils;
using SoldierGrade = Dranera.PocketTroopers.Common.SoldierGrade;

public sealed class PopupLevelUp : Popup
{
    [SerializeField]
    [Tooltip("View which is responsible for soldier's stats' representation.")]
    private LevelUpSoldierStatsView soldierStatsView;
    [SerializeField]
    [Tooltip("View which is responsible for representation of soldier's experience.")]
    private SoldierExperienceView soldierExperienceView;
    [Tooltip("Button initiating soldier's level up.")]
    [SerializeField]
    private UIEventButton levelUpButton;
    [SerializeField]
    private UILabel maxLevelLabel;
    [SerializeField]
    private PriceView levelUpPriceView;

    private int soldierId;
    private Player player;
    private Soldier soldier;
    private bool isLevelChanged;

    private Army Army
    {
        get { return GameContext.Game.Player.Army; }
    }

    protected override void Awake()
    {
        base.Awake();
        levelUpButton.Click += Button_Click;
    }

    public override void Show()
    {
        base.Show();

        Army.LevelUpSucceded += Army_LevelUpSucceded;
    }

    public override void Hide()
    {
        base.Hide();

        Army.LevelUpSucceded -= Army_LevelUpSucceded;

        // The effect plays after the popup has closed, and only when a level-up refreshed the
        // popup while it was shown.
        if (isLevelChanged)
        {
            PlayLevelUpVfx();
        }
    }

    public void Setup(int soldierId)
    {
        this.soldierId = soldierId;
        soldier = Army.GetSoldier(soldierId);
        isLevelChanged = false;
        SetPopupCaption();

        GameConfigProvider configProvider = new GameConfigProvider();
        maxLevelLabel.text = Loc.GetFormatedTranslation("PopupTraining", "LevelUpPopupMaxLevelLabel", configProvider.GetMaxLevelForGrade(soldier.Grade));

        SetLevelUpPrice(configProvider);
        UpdateExpirienceView();
        UpdateSoldiersStats();
    }

    private void SetPopupCaption()
    {
        string levelUpTitle = Loc.GetFormatedTranslation("PopupTraining", "LevelUpPopupTitle", soldier.Level + 1);
        SetCaption(levelUpTitle);
    }

    private void SetLevelUpPrice(GameConfigProvider config)
    {
        // The price is the experience needed for the next level minus what the soldier has: if
        // GetExperience(Level + 1) gives 500 and the soldier has 350, the price is 150 soldier
        // experience.
        int neededExperience = config.GetExperience(soldier.Level + 1) - soldier.Experience;
        levelUpPriceView.ShowPrice(new Price(PriceType.SoldierExperience, neededExperience));
    }

    private void UpdateExpirienceView()
    {
        soldierExperienceView.UpdateView(soldier.Experience, soldier.Grade, new GameConfigProvider());
    }

    private void UpdateSoldiersStats()
    {
        // The preview keeps the grade fixed and compares the current level with the next one.
        soldierStatsView.UpdateStats(soldier.Class, soldier, soldier.Grade, soldier.Level, soldier.Grade, soldier.Level + 1);
    }

    private void StartLevelUp()
    {
        // The HUD stays up until Army_LevelUpSucceded hides it.
        PersistentGenericSingleton<ProgressHUD>.Instance.Show();
        Army.LevelUpSoldier(soldierId);
    }

    private void PlayLevelUpVfx()
    {
        SoldierSlot slot = Singleton<SoldierSlotsController>.Instance.GetSlotWithSoldier(soldierId);
        AnimatedSoldier animatedSoldier = slot.SoldierPivot.GetComponentInChildren<AnimatedSoldier>();

        // Only a soldier whose slot is in the gym and holds an AnimatedSoldier under its pivot
        // gets the effect.
        if (slot.RoomName == RoomName.Gym && animatedSoldier != null)
        {
            LevelUpEffect levelUpEffect = new LevelUpEffect(animatedSoldier, "RealtimeLight");
            levelUpEffect.Apply();
        }
    }

    private void ResourceBuyAcceptedHandler(BuyResourceAcceptedEventArgs e)
    {
        Shop shop = GameContext.Game.Shop;
        ShopProduct shopProduct = shop.GetResourceAqcuiringProduct(e.Resource, e.Amount);
        ShopProductAcquiringBinding binding = new ShopProductAcquiringBinding(shopProduct, StartLevelUp);
        binding.Execute();
    }

    private void ResourceBuyThroughVideoAdWatchingAcceptedHandler()
    {
        StartLevelUp();
    }

    private void OnButtonClick()
    {
        GameConfigProvider configProvider = new GameConfigProvider();
        // Recomputed at click time with the same formula as SetLevelUpPrice.
        int neededExperience = configProvider.GetExperience(soldier.Level + 1) - soldier.Experience;

        if (GameContext.Game.Player.Resources.CanCoverPrice(new Price(PriceType.SoldierExperience, neededExperience)))
        {
            StartLevelUp();
        }
        else
        {
            Price price = new Price(PriceType.SoldierExperience, neededExperience);
            PopupManager.ShowCannotCoverPriceDialog(price, ResourceBuyAcceptedHandler, ResourceBuyThroughVideoAdWatchingAcceptedHandler);
        }
    }

    private void Army_LevelUpSucceded(Soldier args)
    {
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
        GameConfigProvider configProvider = new GameConfigProvider();
        
        // At the grade's last level the popup hands over to the grade-up popup when the
        // configuration allows a grade-up, and closes either way.
        if (soldier.Level == configProvider.GetMaxLevelForGrade(soldier.Grade))
        {
            if(configProvider.IsGradeUpAvailable(soldier.Grade))
            {
                PopupManager.ShowGradeUpPopup(soldierId);
            }
            Hide();
        }
        else
        {
            Setup(soldierId);
            // Set after Setup because Setup clears it; Hide then plays the effect.
            isLevelChanged = true;
        }
    }

    private void Button_Click()
    {
        OnButtonClick();
    }
}

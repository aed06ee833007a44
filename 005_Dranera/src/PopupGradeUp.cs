/*
 * Offers two ways to raise a soldier's grade: start a timed evolution or pay for an instant
 * grade-up. Setup stores the soldier id and fills the duration, price, level and stats preview for
 * the soldier's current grade. While shown, the popup listens to the army: an evolution update or
 * a successful grade-up hides the progress HUD and the popup. A successful grade-up also marks the
 * grade as changed, so Hide plays the level-up effect. If another evolution is running, the start
 * button opens the evolution-in-progress popup instead; if the instant price is not covered, the
 * cannot-cover dialog leads through a purchase to the instant grade-up.
 */
using System.Globalization;
using Dranera.PocketTroopers.Common.Utils;
using UnityEngine;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Utils;

public sealed class PopupGradeUp : Popup
{
    [SerializeField]
    [Tooltip("View which is responsible for soldier's stats' representation.")]
    private LevelUpSoldierStatsView soldierStatsView;
    [SerializeField]
    [Tooltip("View which is responsible for representation of soldier's experience.")]
    private SoldierExperienceView soldierExperienceView;
    [Tooltip("Button initiating soldier's rank up process.")]
    [SerializeField]
    [FieldName("Start Evolution Button")]
    private UIEventButton rankUpButton;
    [Tooltip("Button initiating soldier's instant rank up.")]
    [SerializeField]
    [FieldName("Instant Grade Up Button")]
    private UIEventButton instantRankUpButton;
    [SerializeField]
    private UILabel rankUpDurationLabel;
    [SerializeField]
    private PriceView rankUpPriceView;
    [SerializeField]
    private UILabel levelLabel;

    private int soldierId;
    private Player player;
    /// <summary>
    /// Set only by a successful grade-up while the popup is shown; Setup clears it and Hide reads
    /// it to decide on the effect.
    /// </summary>
    private bool isGradeChanged;

    private Army Army
    {
        get { return GameContext.Game.Player.Army; }
    }

    protected override void Awake()
    {
        base.Awake();
        rankUpButton.Click += StartGradeUpButton_Click;
        instantRankUpButton.Click += InstantGradeUpButton_Click;
    }

    public override void Show()
    {
        base.Show();

        // Subscribed in Show and removed in Hide, so the popup reacts to army events only while it
        // is open.
        Army.GradeUpSucceded += Army_GradeUpSucceded;
        Army.EvolutionUpdated += Army_EvolutionStarted;
    }

    public override void Hide()
    {
        base.Hide();

        Army.GradeUpSucceded -= Army_GradeUpSucceded;
        Army.EvolutionUpdated -= Army_EvolutionStarted;

        // Checked after the popup is hidden, so the effect plays on the soldier's slot once the
        // popup is gone.
        if (isGradeChanged)
        {
            PlayLevelUpVfx();
        }
    }

    public void Setup(int soldierId)
    {
        this.soldierId = soldierId;
        isGradeChanged = false;

        SetPopupCaption();
        SetGradeUpDuration();
        SetInstantGradeUpPrice();
        UpdateExpirienceView();
        UpdateSoldiersStats();
    }

    private void SetPopupCaption()
    {
        string gradeUpTitle = Loc.GetFormatedTranslation("PopupTraining", "RankUpPopupTitle");
        SetCaption(gradeUpTitle);
    }

    private void SetGradeUpDuration()
    {
        GameConfigProvider configProvider = new GameConfigProvider();
        rankUpDurationLabel.text
            = configProvider.GetSoldierGradeUpTime(Army.GetSoldier(soldierId).Grade).ToShortCoupleTimeComonentString(true);
    }

    private void SetInstantGradeUpPrice()
    {
        GameConfigProvider configProvider = new GameConfigProvider();
        // The instant price depends only on the soldier's current grade;
        // OnInstantGradeUpButtonClick computes the same price again at click time.
        Price priceToPass = Price.FromMoney(configProvider.GetGradeUpPrice(Army.GetSoldier(soldierId).Grade));
        rankUpPriceView.ShowPrice(priceToPass);
    }

    private void UpdateExpirienceView()
    {
        ISoldierConfiguration configProvider = new GameConfigProvider();
        // The level shown is derived from the soldier's experience through the configuration and
        // written with invariant-culture digits.
        int level = configProvider.GetLevel(Army.GetSoldier(soldierId).Experience);
        levelLabel.text = level.ToString(CultureInfo.InvariantCulture);
    }

    private void UpdateSoldiersStats()
    {
        Soldier soldier = Army.GetSoldier(soldierId);
        // The preview keeps the level fixed and compares the current grade with the next one.
        SoldierGrade futureGrade = soldier.Grade.Next();

        soldierStatsView.UpdateStats(soldier.Class, soldier, soldier.Grade, soldier.Level, futureGrade, soldier.Level);
    }

    private void InstantGradeUp()
    {
        // The HUD stays up until Army_GradeUpSucceded hides it.
        PersistentGenericSingleton<ProgressHUD>.Instance.Show();
        Army.InstantlyGradeUpSoldier(soldierId);
    }

    private void ResourceBuyAcceptedHandler(BuyResourceAcceptedEventArgs e)
    {
        Shop shop = GameContext.Game.Shop;
        ShopProduct shopProduct = shop.GetResourceAqcuiringProduct(e.Resource, e.Amount);
        ShopProductAcquiringBinding binding = new ShopProductAcquiringBinding(shopProduct,
                                                                      () =>
                                                                          {
                                                                              InstantGradeUp();
                                                                          });
        binding.Execute();
    }

    /// <summary>
    /// Plays only when the soldier's slot is in the gym room and holds an AnimatedSoldier under its
    /// pivot; otherwise nothing happens.
    /// </summary>
    private  void PlayLevelUpVfx()
    {
        SoldierSlot slot = Singleton<SoldierSlotsController>.Instance.GetSlotWithSoldier(soldierId);
        AnimatedSoldier animatedSoldier = slot.SoldierPivot.GetComponentInChildren<AnimatedSoldier>();

        if (slot.RoomName == RoomName.Gym && animatedSoldier != null)
        {
            LevelUpEffect levelUpEffect = new LevelUpEffect(animatedSoldier, "RealtimeLight");
            levelUpEffect.Apply();
        }
    }

    private void OnStartEvolutionButtonClick()
    {
        // A new evolution starts only when none exists or the existing one is inactive; the HUD
        // then waits for EvolutionUpdated, which hides it and the popup.
        if (Army.Evolution == null ||  !Army.Evolution.IsActive)
        {
            PersistentGenericSingleton<ProgressHUD>.Instance.Show();
            Army.StartSoldierEvolution(soldierId);
        }
        else
        {
            // A soldier id with a null skill slot makes that popup treat the request as this
            // soldier's own grade-up.
            PopupManager.ShowEvolutionInProgressPopup(soldierId, null);
        }
    }

    private void OnInstantGradeUpButtonClick()
    {
        GameConfigProvider configProvider = new GameConfigProvider();
        Price gradeUpPrice = Price.FromMoney(configProvider.GetGradeUpPrice(Army.GetSoldier(soldierId).Grade));

        if (GameContext.Game.Player.Resources.CanCoverPrice(gradeUpPrice))
        {
            InstantGradeUp();
        }
        else
        {
            // The popup stays open behind the dialog; after a purchase, ResourceBuyAcceptedHandler
            // runs InstantGradeUp.
            PopupManager.ShowCannotCoverPriceDialog(gradeUpPrice, ResourceBuyAcceptedHandler, null);
        }
    }

    private void Army_EvolutionStarted()
    {
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
        Hide();
    }

    private void Army_GradeUpSucceded(Soldier args)
    {
        // Set before Hide so that Hide sees it and plays the effect.
        isGradeChanged = true;
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
        Hide();
    }

    private void StartGradeUpButton_Click()
    {
        OnStartEvolutionButtonClick();
    }

    private void InstantGradeUpButton_Click()
    {
        OnInstantGradeUpButtonClick();
    }
}

/*
 * Keeps the top panel view in sync with the player. Awake caches the player and the required
 * UIPanel and applies the default visibility; OnEnable and OnDisable add and remove the
 * view-button and player-event handlers; Start fills every value once. After that, changes arrive
 * through player events, and the view's buttons open the settings, shop and leaderboards popups.
 */
using UnityEngine;

/// <summary>
/// Presenter for <see cref="TopPanelView"/>.
/// Updates view and handles button clicks.
/// </summary>
public class TopPanelViewPresenter : MonoBehaviour
{
    // 10 times per second
    private const float TIMER_UPDATE_FREQUENCY = 0.1f;

    [SerializeField]
    protected TopPanelView topPanelView;

    [SerializeField]
    private bool isHiddenByDefault;

    /// <summary>
    /// Cached in Awake, which runs before OnEnable, so the player is already set when its events
    /// are subscribed.
    /// </summary>
    private Player player;
    private UIPanel panel;

    /// <summary>
    /// When this is false, money and skill point events are ignored; rating and recruit events do
    /// not check it.
    /// </summary>
    private bool isViewUpdatesEnabled = true;

    /// <summary>
    /// Reads and writes the panel that Awake found, so it can only be used after Awake.
    /// </summary>
    public int Depth
    {
        get
        {
            return panel.depth;
        }
        set
        {
            panel.depth = value;
        }
    }

    public bool IsVisible { get; private set; }

    protected void Awake()
    {
        player = GameContext.Game.Player;
        panel = GetComponent<UIPanel>();
        if (panel == null)
        {
            // Fails early, because Depth reads and writes this panel.
            throw new UnityEngine.MissingComponentException("Top panel presenter must have UIPanel component attached!");
        }

        if (isHiddenByDefault)
        {
            this.Hide();
        }
        else
        {
            this.Show();
        }
    }

    protected void OnEnable()
    {
        AddEventHandlers();
    }

    protected void Start()
    {
        UpdateView();
    }

    protected void OnDisable()
    {
        RemoveEventHandlers();
    }

    public void SetEnableInput(bool enable)
    {
        topPanelView.SetEnableInput(enable);
    }

    /// <summary>
    /// Show and Hide switch the view's GameObject, not this one, so the event handlers stay
    /// registered while the panel is hidden.
    /// </summary>
    public void Show()
    {
        topPanelView.gameObject.SetActive(true);
        this.IsVisible = true;
    }

    public void Hide()
    {
        topPanelView.gameObject.SetActive(false);
        this.IsVisible = false;
    }

    private void UpdateView()
    {
        // The rank is derived from the current game rating through the game config.
        GameConfigProvider gameConfigProvider = new GameConfigProvider();
        
        var gameRating = player.GameRating;
        Dranera.PocketTroopers.Common.PlayerRank playerRank = gameConfigProvider.GetPlayerRank(gameRating);
        
        // Gold shows the real money and Cash the virtual money; the last argument is false here
        // and true in the event handlers.
        topPanelView.UpdateResourceValue(PlayerResourceType.Gold, player.Money.Real, false);
        topPanelView.UpdateResourceValue(PlayerResourceType.Cash, player.Money.Virtual, false);
        topPanelView.UpdateResourceValue(PlayerResourceType.SkillPoints, player.SkillPoints, false);

        topPanelView.UpdatePlayerStatusLabel(player.Army.Name, gameRating, playerRank);
    }

    private void AddEventHandlers()
    {
        topPanelView.SettingsButtonTap += TopPanelView_SettingsButtonTap;
        topPanelView.ShopButtonTap += TopPanelView_ShopButtonTap;
        topPanelView.ResourceButtonTap += TopPanelView_ResourceButtonTap;
        topPanelView.PlayerInfoButtonTap += TopPanelView_PlayerInfoButtonTap;
        // Each handler added here is removed in RemoveEventHandlers, so a disabled panel receives
        // no player or button events.
        player.MoneyUpdated += Player_MoneyUpdated;
        player.SkillPointsUpdated += Player_SkillPointsUpdated;
        player.GameRatingUpdated += Player_GameRatingUpdated;
        player.Army.SoldierRecruited += Army_SoldierRecruited;
    }

    private void RemoveEventHandlers()
    {
        topPanelView.SettingsButtonTap -= TopPanelView_SettingsButtonTap;
        topPanelView.ShopButtonTap -= TopPanelView_ShopButtonTap;
        topPanelView.ResourceButtonTap -= TopPanelView_ResourceButtonTap;
        topPanelView.PlayerInfoButtonTap -= TopPanelView_PlayerInfoButtonTap;
        player.MoneyUpdated -= Player_MoneyUpdated;
        player.SkillPointsUpdated -= Player_SkillPointsUpdated;
        player.GameRatingUpdated -= Player_GameRatingUpdated;
        player.Army.SoldierRecruited -= Army_SoldierRecruited;
    }

    private void TopPanelView_SettingsButtonTap()
    {
        var popup = PopupManager.GetInstance<PopupSettings>();
        popup.Show();
    }
    
    private void TopPanelView_ShopButtonTap()
    {
        // The plain shop button opens the shop only when it is not already open; a resource button
        // sets up and shows the shop for its resource without this check.
        if (!PopupManager.IsActive<ShopPopup>())
        {
            var popup = PopupManager.GetInstance<ShopPopup>();
            popup.Show();
        }
    }

    private void TopPanelView_ResourceButtonTap(PlayerResourceType resourceType)
    {
        var popup = PopupManager.GetInstance<ShopPopup>();
        popup.Setup(resourceType);
        popup.Show();
    }

    private void Player_MoneyUpdated(MoneyEventArgs e)
    {
        if (!isViewUpdatesEnabled)
        {
            return;
        }

        var realMoney = e.RealMoneyBalance;
        var virtualMoney = e.VirtualMoneyBalance;

        // Both balances come from the event arguments and are updated together, even if only one
        // of them changed.
        topPanelView.UpdateResourceValue(PlayerResourceType.Gold, realMoney, true);
        topPanelView.UpdateResourceValue(PlayerResourceType.Cash, virtualMoney, true);
    }

    private void Player_SkillPointsUpdated(int newSkillPoints)
    {
        if (!isViewUpdatesEnabled)
        {
            return;
        }

        topPanelView.UpdateResourceValue(PlayerResourceType.SkillPoints, newSkillPoints, true);
    }
    
    private void Player_GameRatingUpdated()
    {
        // The same rank lookup as in UpdateView is repeated on every rating change.
        GameConfigProvider gameConfigProvider = new GameConfigProvider();

        var newGameRating = player.GameRating;
        Dranera.PocketTroopers.Common.PlayerRank playerRank = gameConfigProvider.GetPlayerRank(newGameRating);

        topPanelView.UpdatePlayerStatusLabel(player.Army.Name, newGameRating, playerRank);
    }

    private void Army_SoldierRecruited(Soldier obj)
    {
        // Any recruitment re-enables input, whether or not input was disabled.
        topPanelView.SetEnableInput(true);
    }

    private void TopPanelView_PlayerInfoButtonTap()
    {
        var popup = PopupManager.GetInstance<LeaderboardsPopup>();
        popup.Show();
    }
}

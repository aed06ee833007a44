using System;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// The panel at the top of the screen: the player's gold, cash and skill points, the army's name,
/// rating and rank, and the settings, shop and player info buttons. A tap on a resource asks for
/// more of it. The buttons raise nothing while input is disabled.
/// </summary>
public class TopPanelView : MonoBehaviour
{
    [SerializeField]
    private UILabel goldLabel;

    [SerializeField]
    private UILabel cashLabel;

    [SerializeField]
    private UILabel skillPointsLabel;

    [SerializeField]
    private UILabel armyNameLabel;

    [SerializeField]
    private UILabel ratingLabel;

    [SerializeField]
    private UISprite rankIcon;

    [SerializeField]
    private UIEventButton goldButton;

    [SerializeField]
    private UIEventButton cashButton;

    [SerializeField]
    private UIEventButton skillPointsButton;

    [SerializeField]
    private UIEventButton settingsButton;

    [SerializeField]
    private UIEventButton shopButton;

    [SerializeField]
    private UIEventButton playerInfoButton;

    private bool isInputEnabled = true;

    public event Action SettingsButtonTap;

    public event Action ShopButtonTap;

    public event Action PlayerInfoButtonTap;

    public event Action<PlayerResourceType> ResourceButtonTap;

    protected void Awake()
    {
        goldButton.Click += () => OnResourceButtonTap(PlayerResourceType.Gold);
        cashButton.Click += () => OnResourceButtonTap(PlayerResourceType.Cash);
        skillPointsButton.Click += () => OnResourceButtonTap(PlayerResourceType.SkillPoints);
        settingsButton.Click += () => Raise(SettingsButtonTap);
        shopButton.Click += () => Raise(ShopButtonTap);
        playerInfoButton.Click += () => Raise(PlayerInfoButtonTap);
    }

    public void SetEnableInput(bool enable)
    {
        isInputEnabled = enable;
    }

    /// <summary>
    /// Shows the resource's new value; the value is shown at once whether animated or not.
    /// </summary>
    public void UpdateResourceValue(PlayerResourceType resource, int value, bool animated)
    {
        GetResourceLabel(resource).text = value.ToString();
    }

    public void UpdatePlayerStatusLabel(string armyName, int gameRating, PlayerRank rank)
    {
        armyNameLabel.text = armyName;
        ratingLabel.text = gameRating.ToString();
        // The sprite name is the rank's name, as in the rank list.
        rankIcon.spriteName = rank.ToString();
    }

    private UILabel GetResourceLabel(PlayerResourceType resource)
    {
        switch (resource)
        {
            case PlayerResourceType.Gold:
                return goldLabel;
            case PlayerResourceType.Cash:
                return cashLabel;
            default:
                return skillPointsLabel;
        }
    }

    private void OnResourceButtonTap(PlayerResourceType resource)
    {
        if (isInputEnabled && ResourceButtonTap != null)
        {
            ResourceButtonTap(resource);
        }
    }

    private void Raise(Action tapEvent)
    {
        if (isInputEnabled && tapEvent != null)
        {
            tapEvent();
        }
    }
}

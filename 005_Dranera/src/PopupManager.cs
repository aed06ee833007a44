using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;

/// <summary>
/// Finds the popups of the scene, active or not, and opens the game's common dialogs with them.
/// </summary>
public class PopupManager : Singleton<PopupManager>
{
    /// <summary>
    /// Every popup of the scene, including the hidden ones.
    /// </summary>
    public static IEnumerable<Popup> AvailablePopups
    {
        get { return FindObjectsOfType(typeof(Popup), true).Cast<Popup>(); }
    }

    public static bool IsActiveAtLeastOne
    {
        get { return AvailablePopups.Any(popup => popup.IsActive); }
    }

    /// <summary>
    /// The popup of type T in the scene, or null when the scene has none.
    /// </summary>
    public static T GetInstance<T>() where T : Popup
    {
        return (T)GetPopup(typeof(T));
    }

    public static T GetPopup<T>() where T : Popup
    {
        return GetInstance<T>();
    }

    public static Popup GetPopup(Type popupType)
    {
        return (Popup)FindObjectOfType(popupType, true);
    }

    public static bool IsActive<T>() where T : Popup
    {
        return IsPopupActive(typeof(T));
    }

    public static bool IsPopupActive(Type popupType)
    {
        Popup popup = GetPopup(popupType);
        return popup != null && popup.IsActive;
    }

    public static void HidePopup<T>() where T : Popup
    {
        T popup = GetInstance<T>();
        if (popup != null && popup.IsActive)
        {
            popup.Hide();
        }
    }

    public static void HideActivePopups()
    {
        foreach (Popup popup in AvailablePopups.Where(popup => popup.IsActive).ToArray())
        {
            popup.Hide();
        }
    }

    public static void ShowActionConfirmationDialog(string title, string text, string buttonText, Action<DialogResult> onClose, PopupIcon popupIcon, bool isCautionPopup)
    {
        PopupConfirm popup = GetInstance<PopupConfirm>();
        popup.Setup(title, text, buttonText, onClose, popupIcon, isCautionPopup);
        popup.Show();
    }

    public static void ShowPriceConfirmationDialog(string title, string text, Price price, Action<DialogResult> onClose, PopupIcon popupIcon = PopupIcon.Alert, bool isCautionPopup = false)
    {
        PopupConfirm popup = GetInstance<PopupConfirm>();
        popup.Setup(title, text, price.InGameCurrency, onClose, popupIcon, isCautionPopup);
        popup.Show();
    }

    /// <summary>
    /// A yes/no dialog whose buttons carry the options' texts; the chosen option's action runs when
    /// the dialog closes.
    /// </summary>
    public static void ShowOptionPopup(string title, string text, PopupOption yesOption, PopupOption noOption)
    {
        PopupConfirm popup = GetInstance<PopupConfirm>();
        popup.Setup(title, text, yesOption, noOption);
        popup.Show();
    }

    public static void ShowSkillEvolutionConfirmationDialog(TimeSpan evolutionTime, Price price, Action<PopupSkillEvolutionConfirm.DialogResult> onClose)
    {
        PopupSkillEvolutionConfirm popup = GetInstance<PopupSkillEvolutionConfirm>();
        popup.Setup(evolutionTime, price, onClose);
        popup.Show();
    }

    /// <summary>
    /// Offers to buy the amount of the resource; onAccepted gets them when the player accepts.
    /// </summary>
    public static void ShowBuyResourceOffer(PlayerResourceType resource, int amount, Action<BuyResourceAcceptedEventArgs> onAccepted)
    {
        PopupBuyResource popup = GetInstance<PopupBuyResource>();
        popup.Setup(
            resource,
            amount,
            e =>
            {
                if (e.IsRefillResourceAccepted && onAccepted != null)
                {
                    onAccepted(new BuyResourceAcceptedEventArgs(resource, amount));
                }
            });
        popup.Show();
    }

    /// <summary>
    /// Offers to buy what the player lacks of the price: the missing stars, or the missing cash;
    /// when only gold is missing, the shop is offered at gold. Soldier experience is not sold, so
    /// its lack is only told. onBuyAccepted gets the accepted purchase.
    /// </summary>
    public static void ShowCannotCoverPriceDialog(Price price, Action<BuyResourceAcceptedEventArgs> onBuyAccepted, Action onVideoAdWatchingAccepted = null)
    {
        IHasResources resources = GameContext.Game.Player;
        switch (price.Type)
        {
            case PriceType.Stars:
                ShowBuyResourceOffer(PlayerResourceType.SkillPoints, price.ResourceAmount - resources.SkillPoints, onBuyAccepted);
                break;
            case PriceType.SoldierExperience:
                ShowActionConfirmationDialog(
                    Loc.GetTranslation("PopupConfirm", "NoSoldierExperienceTitle"),
                    Loc.GetTranslation("PopupConfirm", "NoSoldierExperienceMessage"),
                    Loc.GetTranslation("PopupConfirm", "DefaultConfirmButton"),
                    null,
                    PopupIcon.SoldierExperience,
                    false);
                break;
            default:
                int cashLack = price.InGameCurrency.Virtual - resources.Money.Virtual;
                if (cashLack > 0)
                {
                    ShowBuyResourceOffer(PlayerResourceType.Cash, cashLack, onBuyAccepted);
                }
                else
                {
                    ShowEnterShopOffer(PlayerResourceType.Gold);
                }

                break;
        }
    }

    public static void ShowEnterShopOffer(PlayerResourceType resource)
    {
        PopupEnterShop popup = GetInstance<PopupEnterShop>();
        popup.Setup(resource);
        popup.Show();
    }

    public static void ShowShop(ShopProductType productType)
    {
        GetInstance<PopupShop>().Show(productType);
    }

    public static void RefreshShop(ShopProductType productType)
    {
        GetInstance<PopupShop>().Refresh(productType);
    }

    public static void ShopBlockUI(bool blocked)
    {
        GetInstance<PopupShop>().BlockInput(blocked);
    }

    public static void ShowProductInfo(ShopProductInfo productInfo)
    {
        PopupProductInfo popup = GetInstance<PopupProductInfo>();
        popup.Setup(productInfo);
        popup.Show();
    }

    public static void ShowArsenal()
    {
        GetInstance<PopupArsenal>().Show();
    }

    public static void ShowChestReward(IEnumerable<PlayerReward> rewards)
    {
        PopupChest popup = GetInstance<PopupChest>();
        popup.Setup(rewards);
        popup.Show();
    }

    public static void ShowGradeUpPopup(int soldierId)
    {
        PopupGradeUp popup = GetInstance<PopupGradeUp>();
        popup.Setup(soldierId);
        popup.Show();
    }

    public static void ShowEvolutionInProgressPopup(int? soldierId, int? skillSlotId)
    {
        PopupEvolutionInProgress popup = GetInstance<PopupEvolutionInProgress>();
        popup.Setup(soldierId, skillSlotId);
        popup.Show();
    }

    /// <summary>
    /// Shows the skill's description; onClosed runs once when the popup closes.
    /// </summary>
    public static void ShowSkillInfo(Skill skill, bool isShowUpgrades, SkillsCollectionsFacade skillsCollections, Action onClosed = null)
    {
        GameConfigProvider configProvider = new GameConfigProvider();
        SkillConfig config = configProvider.GetSkillConfigByName(skill.Name);
        AttackSkillConfig attackSkillConfig = configProvider.AttackSkillConfig;

        PopupSkillInfo popup = GetInstance<PopupSkillInfo>();
        popup.Setup(skill, config, attackSkillConfig, isShowUpgrades);
        if (onClosed != null)
        {
            Action<Popup> closedHandler = null;
            closedHandler = closedPopup =>
            {
                closedPopup.Closed -= closedHandler;
                onClosed();
            };
            popup.Closed += closedHandler;
        }

        popup.Show();
    }

    public static void ShowSkillInfo(Skill skill, SkillsCollectionsFacade skillsCollections, Action onClosed, bool isShowUpgrades)
    {
        ShowSkillInfo(skill, isShowUpgrades, skillsCollections, onClosed);
    }

    public static PopupRepairSkill GetSkillRepairPopup()
    {
        return GetInstance<PopupRepairSkill>();
    }

    /// <summary>
    /// Offers the two repairs of a broken skill; the chosen one is called back with the skill.
    /// </summary>
    public static void ShowSkillRepairPopup(Skill skill, Action<Skill> onMasterRepairSelected, Action<Skill> onSelfRepairSelected)
    {
        ShowOptionPopup(
            Loc.GetTranslation("PopupRepairSkill", "Title"),
            Loc.GetTranslation("PopupRepairSkill", "Text"),
            new PopupOption(Loc.GetTranslation("PopupRepairSkill", "MasterRepair"), () => onMasterRepairSelected(skill)),
            new PopupOption(Loc.GetTranslation("PopupRepairSkill", "SelfRepair"), () => onSelfRepairSelected(skill)));
    }

    public static void ShowInviteFriendsDialog()
    {
        GetInstance<InviteFriendsPopup>().Show();
    }

    /// <summary>
    /// Lets the player pick one of the social networks not connected yet; onConnectionFinished,
    /// when given, tells whether the chosen one connected.
    /// </summary>
    public static void ShowNotConnectedSocialNetworksSelection(Action<bool> onConnectionFinished)
    {
        PopupSocialNetworksSelection popup = GetInstance<PopupSocialNetworksSelection>();
        popup.Setup(GameContext.Game.Player.SocialConnections.Where(connection => !connection.IsExists), onConnectionFinished);
        popup.Show();
    }
}

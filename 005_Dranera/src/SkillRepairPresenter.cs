/*
 * Handles the three repair choices raised by SkillRepairView for one broken skill. Master repair
 * costs stars taken from the game config; if the player cannot cover that price, a purchase dialog
 * opens, and an accepted purchase acquires the missing resources before the repair is requested.
 * Master and self repair show a progress HUD and send a request through the skills facade; when
 * the army reports repaired skills, the HUD is hidden and SkillRepaired is raised. Setup must come
 * before any choice, and Clean drops the army subscription.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers;
using Dranera.PocketTroopers.Communication;
using UnityEngine;

public sealed class SkillRepairPresenter : MonoBehaviour
{
	[TooltipAttribute("Object responsible for visualizing of brokenSkills repair.")]
	[SerializeField]
	private SkillRepairView view;
	private BrokenSkill brokenSkill;
	private SkillsCollectionsFacade skillsCollection;

    public event System.Action<SkillSlot> SkillRepaired;

    private PlayerResources Resources
    {
        get
        {
            return GameContext.Game.Player.Resources;
        }
    }

    private Army Army
    {
        get
        {
            return GameContext.Game.Player.Army;
        }
    }

    private RewardedVideoController RewardedVideoController
    {
        get
        {
            return LazyPersistentSingleton<RewardedVideoController>.Instance;
        }
    }

    private void Awake()
    {
        view.MasterRepairSelected += View_MasterRepairSelected;
        view.SelfRepairSelected += View_SelfRepairSelected;
        view.AdsRepairSelected += View_AdsRepairSelected;
    }

    public void Setup(SkillsCollectionsFacade skillsCollection, BrokenSkill brokenSkill, bool adsRepairAvailable)
    {
        this.brokenSkill = brokenSkill;
        this.skillsCollection = skillsCollection;
        // This handler is added on each Setup and removed only in Clean, so calling Setup twice
        // without a Clean in between attaches it twice.
        Army.SkillsRepaired += Army_SkillsRepaired;
        view.Setup(brokenSkill, adsRepairAvailable);
    }

    public void Clean()
    {
        Army.SkillsRepaired -= Army_SkillsRepaired;
        skillsCollection = null;
    }

    private void TryMasterRepairSkill(Price masterRepairPrice)
    {
        if (Resources.CanCoverPrice(masterRepairPrice))
        {
            MasterRepairSkill();
        }
        else
        {
            PopupManager.ShowCannotCoverPriceDialog(masterRepairPrice, ResourceBuyAcceptedHandler);
        }
    }

    private void MasterRepairSkill()
    {
        PersistentGenericSingleton<ProgressHUD>.Instance.Show();
        skillsCollection.MasterRepairRequest(brokenSkill.Skill.SlotIndex);
    }

    private void SelfRepairSkill()
    {
        PersistentGenericSingleton<ProgressHUD>.Instance.Show();
        skillsCollection.SelfRepairRequest(brokenSkill.Skill.SlotIndex);
    }

    private void AdsRepairSkill()
    {
        skillsCollection.SynchronizeSkills();
        // The ad path shows no progress HUD; it synchronizes skills first and then passes the
        // single broken skill to the video controller as a one-element array.
        RewardedVideoController.ShowRepairVideo(new [] { brokenSkill });
    }

    private void ResourceBuyAcceptedHandler(BuyResourceAcceptedEventArgs e)
    {
        Shop shop = GameContext.Game.Shop;
        ShopProduct resourceAcquiringProduct = shop.GetResourceAqcuiringProduct(e.Resource, e.Amount);
        // Looks up the shop product for the missing resource and amount, and hands it to a binding
        // together with MasterRepairSkill before executing it.
        var binding = new ShopProductAcquiringBinding(resourceAcquiringProduct, MasterRepairSkill);
        binding.Execute();
    }

    private void View_MasterRepairSelected()
    {
        var configProvider = new GameConfigProvider();
        int masterRepairCost = configProvider.GetMasterRepairCost(brokenSkill.Skill);
        Price price = new Price(PriceType.Stars, masterRepairCost);
        TryMasterRepairSkill(price);
    }

    private void View_SelfRepairSelected()
    {
        SelfRepairSkill();
    }

    private void View_AdsRepairSelected()
    {
        AdsRepairSkill();
    }

    /// <summary>
    /// The skills argument is not inspected: any repair the army reports while this handler is
    /// subscribed completes this presenter's own skill slot.
    /// </summary>
    private void Army_SkillsRepaired(IEnumerable<BrokenSkill> skills)
    {
        PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
        OnSkillRepaired(brokenSkill.Skill.SkillSlot);
    }

    private void OnSkillRepaired(SkillSlot slot)
    {
        var evt = SkillRepaired;
        if (evt != null)
        {
            evt(slot);
        }
    }
}

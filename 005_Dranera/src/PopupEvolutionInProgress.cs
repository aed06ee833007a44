/*
 * Lets the player resolve a clash between an evolution already running in the army and a new one
 * they asked for. The player can either finish the running evolution and start the requested one,
 * or instantly complete the requested one. Setup works out a view type from which ids are given,
 * stores the ids, and fills two blocks: the current block shows the running evolution with its
 * timer price, and the new block shows the requested target with its grade-up price. A click on
 * either block runs its action at once if the player's resources cover the price; otherwise it
 * shows the cannot-cover dialog, and a buy handler runs the same action later. Both clicks hide
 * the popup either way, and the actions read viewType, soldierId and skillSlotId as the last Setup
 * left them.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers.Common.Utils;
using UnityEngine;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Utils;

public class PopupEvolutionInProgress : Popup
{
    /// <summary>
    /// Which target the new evolution is for; Setup picks it from which of soldierId and
    /// skillSlotId are present.
    /// </summary>
    public enum ViewType
    {
        Soldier,
        SkillFromInventory,
        SkillFromArsenal
    }

    [SerializeField]
    private EvolutionProgressBlock currentEvolutionBlock;
    [SerializeField]
    private EvolutionProgressBlock newEvolutionBlock;

    /// <summary>
    /// Read by SetupNewEvolutionBlock and by both actions to pick which army, arsenal or soldier
    /// call to make.
    /// </summary>
    private ViewType viewType;
    // The ids outlive Hide, because a missing resource bought from the price dialog completes the
    // evolution after the popup has closed.
    private int? soldierId;
    private int? skillSlotId;

    private Player Player
    {
        get { return GameContext.Game.Player; }
    }

    protected override void Awake()
    {
        base.Awake();

        currentEvolutionBlock.ButtonClick += CurrentEvolutionBlock_Click;
        newEvolutionBlock.ButtonClick += NewEvolutionBlock_Click;
    }

    public void Setup(int? soldierId, int? skillSlotId)
    { 
        // A soldier id plus a slot id means a skill slot on that soldier; a soldier id alone means
        // the soldier's own grade; a slot id alone means a slot in the arsenal.
        if (soldierId != null && skillSlotId != null)
        {
            viewType = ViewType.SkillFromInventory;
        }
        else if (soldierId != null && skillSlotId == null)
        {
            viewType = ViewType.Soldier;
        }
        else if (soldierId == null && skillSlotId != null)
        {
            viewType = ViewType.SkillFromArsenal;
        }

        // The ids and viewType are stored before the blocks are filled because
        // SetupNewEvolutionBlock reads them.
        this.soldierId = soldierId;
        this.skillSlotId = skillSlotId;

        SetupCurrentEvolutionBlock();
        SetupNewEvolutionBlock();
    }

    /// <summary>
    /// Fills the block for the evolution already running. Player.Army.Evolution must be non-null
    /// here, since both branches read it. The price comes from GetTimerPriceToComplete for the
    /// remaining time.
    /// </summary>
    private void SetupCurrentEvolutionBlock()
    {
        if (Player.Army.Evolution is SoldierGradeEvolution)
        {
            GameConfigProvider gameConfigProvider = new GameConfigProvider();

            SoldierGradeEvolution soldierGradeEvolution = Player.Army.Evolution as SoldierGradeEvolution;
            Soldier soldier = Player.Army.GetSoldier(soldierGradeEvolution.EvolvingSoldierId);
            Price priceToComplete = gameConfigProvider.GetTimerPriceToComplete(soldierGradeEvolution.TimeRemaining);
            currentEvolutionBlock.Setup(soldier, priceToComplete, soldierGradeEvolution);
        }
        else
        {
            GameConfigProvider gameConfigProvider = new GameConfigProvider();
            Evolution evolution = Player.Army.Evolution;

            Skill inEvolutionSkill = null;

            
            // The running skill is found by search. The first arsenal skill flagged IsInEvolution
            // wins, and the soldiers are scanned in order only when no arsenal skill is flagged.
            // If nothing is flagged anywhere, inEvolutionSkill stays null and is passed to the
            // block as is.
            Skill arenalSkill = Player.Army.Arsenal.SkillsCollection.Skills.FirstOrDefault(s => s.IsInEvolution);

            if (arenalSkill == null)
            {
                Soldier soldier = Player.Army.Soldiers.FirstOrDefault(s => s.SkillsCollection.Skills.Any(sk => sk.IsInEvolution));
                inEvolutionSkill = soldier != null
                    ? soldier.SkillsCollection.Skills.FirstOrDefault(s => s.IsInEvolution)
                    : null;
            }
            else
            {
                inEvolutionSkill = arenalSkill;
            }

            Price priceToComplete = gameConfigProvider.GetTimerPriceToComplete(evolution.TimeRemaining);
            currentEvolutionBlock.Setup(inEvolutionSkill, priceToComplete, evolution);
        }
    }

    /// <summary>
    /// Fills the block for the requested evolution with its instant grade-up price, based on the
    /// target's current grade. The null third argument means no running evolution is attached to
    /// this block.
    /// </summary>
    private void SetupNewEvolutionBlock()
    {
        GameConfigProvider gameConfigProvider = new GameConfigProvider();

        // Skill prices are read through the ISkillConfiguration view of the same provider, while
        // the soldier price uses the provider's GetGradeUpPrice for a soldier grade.
        ISkillConfiguration skillConfiguration = gameConfigProvider;

        Price price = Price.FromMoney(Money.Zero);

        switch (viewType)
        {
            case ViewType.Soldier:
                Soldier soldier = Player.Army.GetSoldier(soldierId.Value);

                price = Price.FromMoney(gameConfigProvider.GetGradeUpPrice(soldier.Grade));
                newEvolutionBlock.Setup(soldier, price, null);
                break;
            case ViewType.SkillFromArsenal:
                // First throws InvalidOperationException when no arsenal slot has the index, so
                // skillSlotId must name an existing slot.
                SkillSlot skillSlotInArsenal
                    = Player.Army.Arsenal.SkillsCollection.SkillSlots.First(s => s.Index == skillSlotId.Value);

                price = Price.FromMoney(skillConfiguration.GetGradeUpPrice(skillSlotInArsenal.Skill.Grade));
                newEvolutionBlock.Setup(skillSlotInArsenal.Skill, price, null);
                break;
            case ViewType.SkillFromInventory:

                // The soldier must exist and own a slot with the given index; First throws
                // otherwise.
                SkillSlot skillSlotInventory
                    = Player.Army.GetSoldier(soldierId.Value).SkillsCollection.SkillSlots
                                              .First(s => s.Index == skillSlotId.Value);

                price = Price.FromMoney(skillConfiguration.GetGradeUpPrice(skillSlotInventory.Skill.Grade));
                newEvolutionBlock.Setup(skillSlotInventory.Skill, price, null);
                break;
        }
    }

    /// <summary>
    /// Runs when the player accepts buying the resource missing for the new block's price. It looks
    /// up the shop product for that resource and amount, then executes a binding that carries
    /// InstantCompleteNewEvolution as its follow-up action.
    /// </summary>
    private void ResourceBuyAcceptedForInstantCompleteHandler(BuyResourceAcceptedEventArgs e)
    {
        Shop shop = GameContext.Game.Shop;
        ShopProduct shopProduct = shop.GetResourceAqcuiringProduct(e.Resource, e.Amount);
        ShopProductAcquiringBinding binding =
            new ShopProductAcquiringBinding(
                shopProduct, () =>
                    {
                        InstantCompleteNewEvolution();
                    });
        binding.Execute();
    }

    /// <summary>
    /// Same as the handler above, but for the current block's price, with
    /// CompleteCurrentAndStartNewEvolution as the follow-up.
    /// </summary>
    private void ResourceBuyAcceptedForCompleteCurrentHandler(BuyResourceAcceptedEventArgs e)
    {
        Shop shop = GameContext.Game.Shop;
        ShopProduct shopProduct = shop.GetResourceAqcuiringProduct(e.Resource, e.Amount);
        ShopProductAcquiringBinding binding =
            new ShopProductAcquiringBinding(
                shopProduct, () =>
                    {
                        CompleteCurrentAndStartNewEvolution();
                    });
        binding.Execute();
    }

    /// <summary>
    /// Completes the requested evolution instantly through the army, arsenal or soldier call that
    /// matches viewType.
    /// </summary>
    private void InstantCompleteNewEvolution()
    {
        switch (viewType)
        {
            case ViewType.Soldier:
                Player.Army.InstantlyGradeUpSoldier(soldierId.Value);
                break;
            case ViewType.SkillFromArsenal:
                Player.Army.Arsenal.InstantSkillEvolutionRequest(skillSlotId.Value);
                break;
            case ViewType.SkillFromInventory:
                Player.Army.GetSoldier(soldierId.Value).InstantSkillEvolutionRequest(skillSlotId.Value);
                break;
        }
    }

    /// <summary>
    /// Completes the running evolution first and only then starts the requested one on the target
    /// picked by viewType.
    /// </summary>
    private void CompleteCurrentAndStartNewEvolution()
    {      
        Player.Army.CompleteEvolution();

        switch(viewType)
        {
            case ViewType.Soldier:
                Player.Army.StartSoldierEvolution(soldierId.Value);
                break;
            case ViewType.SkillFromArsenal:
                Player.Army.Arsenal.StartSkillEvolution(skillSlotId.Value);
                break;
            case ViewType.SkillFromInventory:
                Player.Army.GetSoldier(soldierId.Value).StartSkillEvolution(skillSlotId.Value);
                break;
        }
    }

    private void NewEvolutionBlock_Click()
    {
        // The price is read back from the block, so it is the grade-up price set by
        // SetupNewEvolutionBlock.
        if (GameContext.Game.Player.Resources.CanCoverPrice(newEvolutionBlock.Price))
        {
            InstantCompleteNewEvolution();
        }
        else
        {
            PopupManager.ShowCannotCoverPriceDialog(newEvolutionBlock.Price, ResourceBuyAcceptedForInstantCompleteHandler, null);
        }

        // Hides in both branches; when the dialog was shown, the purchase later goes through
        // ResourceBuyAcceptedForInstantCompleteHandler.
        Hide();
    }

    private void CurrentEvolutionBlock_Click()
    {
        // The price comes from the running evolution itself, not from the price shown in
        // currentEvolutionBlock.
        Price priceToComplete = Player.Army.Evolution.PriceToComplete;

        if (GameContext.Game.Player.Resources.CanCoverPrice(priceToComplete))
        {
            CompleteCurrentAndStartNewEvolution();
        }
        else
        {
            PopupManager.ShowCannotCoverPriceDialog(priceToComplete, ResourceBuyAcceptedForCompleteCurrentHandler, null);
        }

        Hide();
    }
}

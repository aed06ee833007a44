/*
 * Coordinates the skill grids of an arsenal and, optionally, one soldier, which skill views are
 * dragged between, and turns each gesture into a request on SkillsCollectionsFacade. A drop is
 * routed by its target: a return to the slot, a move, a merge, a swap, a sell dialog or an
 * evolution dialog; the view is then re-homed in the right grid and tweened into place. Facade
 * events drive the follow-up, such as opening slot doors after a purchase or refreshing a view
 * after a level-up. Handlers on the individual views are removed and re-added whenever either grid
 * rebuilds its views, and Dispose must be called to unhook everything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Logics;
using UnityEngine;

public sealed class SkillsGridsManager
{
	/// <summary>
	/// Duration, in seconds, of the linear tween MoveSkill uses to slide a view to the centre of
	/// its slot.
	/// </summary>
	private const float EASING_TIME = 0.2f;
	/// <summary>
	/// Font size and fade-out time passed by ShowHintOnGrid; the appearing time is the default
	/// fade-in for the merge hints, while the "stars left" hint uses its own 0.15 seconds.
	/// </summary>
	private const int HINT_FONT_SIZE = 60;
	private const float HINT_DISAPPEARING_TIME = 0.2f;
	private const float HINT_APPEARING_TIME = 0.3f;

	/// <summary>
	/// Always set by the constructor and dereferenced without null checks, unlike
	/// soldierSkillsGrid, which stays null when the manager serves only the arsenal.
	/// </summary>
	private ArsenalGridView arsenalSkillsGrid;
	private readonly GameConfigProvider soldierConfiguration = new GameConfigProvider();
	private SkillsGridView soldierSkillsGrid;
	private readonly SkillsCollectionsFacade skillsCollections;
	private readonly int soldierId;
	/// <summary>
	/// Evolution state shown on views whose skill is evolving; when null, UpdateSkillSlotView hides
	/// the timer instead.
	/// </summary>
	private Evolution evolution;

	public SkillsGridsManager(SkillsCollectionsFacade facade, ArsenalGridView arsenalSkillsGrid, Evolution evolution,
		SkillsGridView soldierSkillsGrid, int soldierId)
	{
		// Fields are assigned before the grids are initialized because the initializers subscribe
		// handlers that read the facade and these values.
		this.soldierId = soldierId;
		this.evolution = evolution;

		this.skillsCollections = facade;

		this.InitializeArsenalSkillsGrid(arsenalSkillsGrid);
		this.InitializeSoldierSkillsGrid(soldierSkillsGrid);
		this.AddSkillsCollectionsEventHandlers();
	}

	/// <summary>
	/// Arsenal-only variant: a null soldier grid makes every soldier-grid branch fall back to the
	/// arsenal grid, and soldier id 0 is passed through.
	/// </summary>
	public SkillsGridsManager(SkillsCollectionsFacade facade, ArsenalGridView arsenalSkillsGrid, Evolution evolution)
		: this(facade, arsenalSkillsGrid, evolution, null, 0)
	{
	}

	private IList<SkillView> ArsenalSkillViews
	{
		get { return this.arsenalSkillsGrid.SkillViews; }
	}

	private IList<SkillView> SoldierSkillViews
	{
		// Returns a fresh empty list when there is no soldier grid, so loops over soldier views
		// run zero times instead of failing.
		get { return this.soldierSkillsGrid == null ? new List<SkillView>() : this.soldierSkillsGrid.SkillViews; }
	}

	private PlayerResources Resources
	{
		get { return GameContext.Game.Player.Resources; }
	}

	private RewardedVideoController RewardedVideoController
	{
		get { return LazyPersistentSingleton<RewardedVideoController>.Instance; }
	}

	/// <summary>
	/// Unhooks, in turn, the grid-level events, the per-view events on both grids and the facade
	/// events; without this the facade and grids keep references to this manager and keep calling
	/// it.
	/// </summary>
	public void Dispose()
	{
		if (this.soldierSkillsGrid != null)
		{
			this.soldierSkillsGrid.SkillViewsUpdated -= this.SkillsGrid_SkillViewsUpdated;
			this.soldierSkillsGrid.SlotSelected -= this.SkillsGrid_SlotSelected;
		}

		this.arsenalSkillsGrid.SkillViewsUpdated -= this.ArsenalSkillsGrid_SkillViewsUpdated;

		this.RemoveSoldierSkillViewsEventHandlers();
		this.RemoveArsenalSkillViewsEventHandlers();
		this.RemoveSkillsCollectionsEventHandlers();
	}

	private void AddArsenalSkillViewsEventHandlers()
	{
		foreach (SkillView skillView in this.ArsenalSkillViews)
		{
			skillView.Dropped += this.SkillView_Dropped;
			skillView.Tapped += this.SkillView_SkillTapped;
			skillView.Selected += this.SkillView_Selected;
		}
	}

	private void RemoveArsenalSkillViewsEventHandlers()
	{
		foreach (SkillView skillView in this.ArsenalSkillViews)
		{
			skillView.Dropped -= this.SkillView_Dropped;
			skillView.Tapped -= this.SkillView_SkillTapped;
			skillView.Selected -= this.SkillView_Selected;
		}
	}

	private void AddSoldierSkillViewsEventHandlers()
	{
		foreach (SkillView skillView in this.SoldierSkillViews)
		{
			skillView.Dropped += this.SkillView_Dropped;
			skillView.Tapped += this.SkillView_SkillTapped;
			skillView.Selected += this.SkillView_Selected;
		}
	}

	private void RemoveSoldierSkillViewsEventHandlers()
	{
		foreach (SkillView skillView in this.SoldierSkillViews)
		{
			skillView.Dropped -= this.SkillView_Dropped;
			skillView.Tapped -= this.SkillView_SkillTapped;
			skillView.Selected -= this.SkillView_Selected;
		}
	}

	/// <summary>
	/// Removes before adding so a view that is still in the grid never ends up subscribed twice,
	/// which would make one gesture run its handler twice.
	/// </summary>
	private void UpdateArsenalSkillViewsEventHandlers()
	{
		this.RemoveArsenalSkillViewsEventHandlers();
		this.AddArsenalSkillViewsEventHandlers();
	}

	private void UpdateSoldierSkilllViewsEventHandlers()
	{
		this.RemoveSoldierSkillViewsEventHandlers();
		this.AddSoldierSkillViewsEventHandlers();
	}

	private void AddSkillsCollectionsEventHandlers()
	{
		this.skillsCollections.SkillPurchased += this.Skills_SkillPurchaseSucceeded;
		this.skillsCollections.SkillSold += this.Skills_SkillSold;
		this.skillsCollections.LevelUpSkillSucceded += this.Skills_LevelUpSkillSucceded;
		this.skillsCollections.SkillEvolutionSucceded += this.Skills_SkillEvolutionSucceded; 
		this.skillsCollections.ArsenalSkillsCollectionChanged += this.Skills_ArsenalSkillsCollectionsChanged;
		this.skillsCollections.SoldiersSkillsCollectionChanged += this.Skills_SoldiersSkillsCollectionChanged;
	}

	private void RemoveSkillsCollectionsEventHandlers()
	{
		this.skillsCollections.SkillPurchased -= this.Skills_SkillPurchaseSucceeded;
		this.skillsCollections.SkillSold -= this.Skills_SkillSold;
		this.skillsCollections.LevelUpSkillSucceded -= this.Skills_LevelUpSkillSucceded;
		this.skillsCollections.SkillEvolutionSucceded -= this.Skills_SkillEvolutionSucceded; 
		this.skillsCollections.ArsenalSkillsCollectionChanged -= this.Skills_ArsenalSkillsCollectionsChanged;
		this.skillsCollections.SoldiersSkillsCollectionChanged -= this.Skills_SoldiersSkillsCollectionChanged;
	}

	private void InitializeSoldierSkillsGrid(SkillsGridView soldierSkillsGrid)
	{
		// Uses the implicit bool test on the grid object, which is false for null, so an absent
		// soldier grid leaves the field null.
		if (soldierSkillsGrid)
		{
			this.soldierSkillsGrid = soldierSkillsGrid;
			this.soldierSkillsGrid.SkillViewsUpdated += this.SkillsGrid_SkillViewsUpdated;
			this.soldierSkillsGrid.SlotSelected += this.SkillsGrid_SlotSelected;

			this.AddSoldierSkillViewsEventHandlers();
		}
	}

	private void InitializeArsenalSkillsGrid(ArsenalGridView arsenalSkillsGrid)
	{
		this.arsenalSkillsGrid = arsenalSkillsGrid;
		this.arsenalSkillsGrid.SkillViewsUpdated += this.ArsenalSkillsGrid_SkillViewsUpdated;

		this.AddArsenalSkillViewsEventHandlers();
	}

	/// <summary>
	/// Passes false as the second argument to the grid's CloseDoors; both door helpers require the
	/// soldier grid to be present.
	/// </summary>
	private void CloseDoors(int slotIndex)
	{
		this.soldierSkillsGrid.CloseDoors(slotIndex, false);
	}

	private void OpenDoors(SkillSlot skillSlot)
	{
		this.soldierSkillsGrid.OpenDoors(skillSlot);
	}

	/// <summary>
	/// All view handlers are removed first and re-added after destruction, so the destroyed view
	/// keeps no subscription and the views still listed in the grids get exactly one each.
	/// </summary>
	private void DestroySkillView(SkillView skillView)
	{
		this.RemoveArsenalSkillViewsEventHandlers();
		this.RemoveSoldierSkillViewsEventHandlers();

		// The view is offered to both grids; each grid's TryDestroySkillView decides whether it
		// holds it.
		this.arsenalSkillsGrid.TryDestroySkillView(skillView);
		if (this.soldierSkillsGrid)
		{
			this.soldierSkillsGrid.TryDestroySkillView(skillView);
		}

		this.AddSoldierSkillViewsEventHandlers();
		this.AddArsenalSkillViewsEventHandlers();
	}

	/// <summary>
	/// Looks the slot up in the soldier grid first and falls back to the arsenal grid; slot indexes
	/// are unique across both grids, so at most one grid matches.
	/// </summary>
	private Transform GetSkillSlotTransform(int sourceSlotIndex)
	{
		Transform sourceSlotTransform;

		if (this.soldierSkillsGrid != null)
		{
			if (!this.soldierSkillsGrid.TryGetSkillSlotViewTransform(sourceSlotIndex, out sourceSlotTransform))
			{
				this.arsenalSkillsGrid.TryGetSkillSlotViewTransform(sourceSlotIndex, out sourceSlotTransform);
			}
		}
		else
		{
			this.arsenalSkillsGrid.TryGetSkillSlotViewTransform(sourceSlotIndex, out sourceSlotTransform);
		}

		return sourceSlotTransform;
	}

	/// <summary>
	/// Chooses the grid by which one owns the slot index, then returns that grid's view whose skill
	/// sits in that slot; returns null and logs an error when neither grid has the slot, and
	/// FirstOrDefault also yields null when no view occupies it.
	/// </summary>
	private SkillView GetSkillView(int slotIndex)
	{
		if (this.soldierSkillsGrid != null && this.soldierSkillsGrid.HasSlotWithIndex(slotIndex))
		{
			return this.SoldierSkillViews.FirstOrDefault(view => view.Skill.SkillSlot != null && view.Skill.SkillSlot.Index == slotIndex);
		}

		if (this.arsenalSkillsGrid.HasSlotWithIndex(slotIndex))
		{
			return this.ArsenalSkillViews.FirstOrDefault(view => view.Skill.SkillSlot != null && view.Skill.SkillSlot.Index == slotIndex);
		}

		Logger.LogError(string.Format("Can't find skill in slot with index {0}.", slotIndex), "SKILLS");
		return null;
	}

	private void HideSkillsHighlight()
	{
		for (int i = 0; i < this.SoldierSkillViews.Count; i++)
		{
			SkillView skillView = this.SoldierSkillViews[i];
			skillView.HideHighlight();
		}

		for (int i = 0; i < this.ArsenalSkillViews.Count; i++)
		{
			SkillView skillView = this.ArsenalSkillViews[i];
			skillView.HideHighlight();
		}
	}

	/// <summary>
	/// Reparents first so the tween can run in local space: the view moves from wherever it was
	/// dropped to local position zero, the slot's centre, and "OnTweenCompleted" is then sent to
	/// the view's own GameObject.
	/// </summary>
	private void MoveSkill(Transform skill, Transform slot)
	{
		skill.parent = slot;

		Hashtable parameters = new Hashtable();
		parameters.Add("position", Vector3.zero);
		parameters.Add("easetype", iTween.EaseType.linear);
		parameters.Add("oncomplete", "OnTweenCompleted");
		parameters.Add("oncompletetarget", skill.gameObject);
		parameters.Add("islocal", true);
		parameters.Add("time", EASING_TIME);

		iTween.MoveTo(skill.gameObject, parameters);
	}

	/// <summary>
	/// Shows the view again, since a drag that ends in a dialog hides it, and tweens it back to the
	/// slot its skill still records.
	/// </summary>
	private void ReturnSkillViewToPlace(SkillView skillView)
	{
		skillView.Show();

		Transform originalSlotTransform = this.GetSkillSlotTransform(skillView.Skill.SlotIndex);
		this.MoveSkill(skillView.transform, originalSlotTransform);
	}

	/// <summary>
	/// Only a skill placed in a slot can be sold. The progress HUD shown here is hidden again by
	/// Skills_SkillSold once the facade reports the sale.
	/// </summary>
	private void SellSkill(Skill skill)
	{
		if (skill.SkillSlot != null)
		{
			PersistentGenericSingleton<ProgressHUD>.Instance.Show();
			AnalyticLogger.LogSkillSold(skill.Level, skill.Name.ToString());
			AnalyticLogger.LogStarsIncome(AnalyticLogger.StarsIncomeType.SkillSold, skill.GetSellPrice());
			AnalyticLogger.LogStarCurrency(AnalyticLogger.CurrencySourceItemId.SkillSold.ToString(), skill.GetSellPrice(), AnalyticLogger.CurrencySourceCategory.Skill, GetScreenContext());
			this.skillsCollections.SellSkillRequest(skill.SkillSlot.Index);
		}
	}

	/// <summary>
	/// The price is a fixed star amount from config. Example: if the new-skill price were 50 stars
	/// and the player had 30, the cannot-cover dialog opens with two callbacks that both keep this
	/// slotIndex and this facade for a later purchase.
	/// </summary>
	private void TryBuySkillAtSlot(int slotIndex)
	{
		Price skillBuyingPrice = new Price(PriceType.Stars, soldierConfiguration.NewSkillPrice);

		if (this.Resources.CanCoverPrice(skillBuyingPrice))
		{
			// Doors close only when the request was actually sent; they reopen when the facade
			// raises SkillPurchased for the slot.
			if (this.TryBuySkillAtSlot(this.skillsCollections, slotIndex))
			{
				this.CloseDoors(slotIndex);
			}
		}
		else
		{
			Action<BuyResourceAcceptedEventArgs> acceptBuyingAction = e => this.ResourceBuyAcceptedHandler(e, this.skillsCollections, slotIndex);
			Action acceptVideoBuyingAction = () => this.ResourceBuyThroughVideoAdWatchingAcceptedHandler(this.skillsCollections, slotIndex);
			PopupManager.ShowCannotCoverPriceDialog(skillBuyingPrice, acceptBuyingAction, acceptVideoBuyingAction);
		}
	}

	/// <summary>
	/// The dragged view is hidden while the dialog is open; SkillSellOfferEventHandler later either
	/// destroys it or shows it again in its slot.
	/// </summary>
	private void ShowSellSkillPopup(SkillView skillView)
	{
		skillView.Hide();

		Action<DialogResult> responseAction = result => this.SkillSellOfferEventHandler(skillView, result);

		Skill skill = skillView.Skill;

		int sellPrice = skill.GetSellPrice();

		string sellMessage = Loc.GetTranslation("PopupConfirm", "SellSkillMessage");
		string localizedSkillName = LocUtils.Skill.GetSkillName(skill.Name);
		// The localized message template is filled with the localized skill name and then the sell
		// price, in that order.
		string description = string.Format(sellMessage, localizedSkillName, sellPrice);
		string title = Loc.GetTranslation("PopupConfirm", "SellStatTitle");
		string buttonTitle = Loc.GetTranslation("PopupConfirm", "DefaultSellButton");

		PopupManager.ShowActionConfirmationDialog(title, description, buttonTitle, responseAction, PopupIcon.Alert, true);
	}

	/// <summary>
	/// Highlights every view in the given collection whose skill the selected skill can merge with;
	/// views already highlighted are left as they are, so callers clear highlights first.
	/// </summary>
	private void ShowSkillsHighlight(Skill skill, IEnumerable<SkillView> collectionSkillViews)
	{
		foreach (SkillView view in collectionSkillViews)
		{
			if (skill.CanMerge(view.Skill))
			{
				view.ShowHighlight();
			}
		}
	}

	private void ShowSlotFX(int slotIndex)
	{
		// Trying to find skill slot view from both of grids and run 'slot merge' effect.
		// We don't need to remember if we already find that skill slot because slot indexes are unique.
		if (this.soldierSkillsGrid != null)
		{
			if (!this.soldierSkillsGrid.TryShowMergeSkillFX(slotIndex))
			{
				this.arsenalSkillsGrid.TryShowMergeSkillFX(slotIndex);
			}
		}
		else
		{
			this.arsenalSkillsGrid.TryShowMergeSkillFX(slotIndex);
		}
	}

	/// <summary>
	/// Grid membership is updated only if the facade really changed the skill's slot; an unchanged
	/// index leaves the view where it is.
	/// </summary>
	private void SyncronizeSkillWithGrids(SkillView skillView, int oldSlotIndex)
	{
		int newSlotIndex = skillView.Skill.SlotIndex;

		if (newSlotIndex != oldSlotIndex)
		{
			this.RemoveSkillFromGrids(skillView);
			this.AddSkillToGrid(skillView, newSlotIndex);
		}
	}

	/// <summary>
	/// Adds the view to whichever grid owns the new index, checking the soldier grid first; an
	/// index found in neither grid leaves the view in no grid.
	/// </summary>
	private void AddSkillToGrid(SkillView skillView, int newSlotIndex)
	{
		if (this.soldierSkillsGrid != null && this.soldierSkillsGrid.HasSlotWithIndex(newSlotIndex))
		{
			this.soldierSkillsGrid.AddSkillView(skillView);
		}
		else if (this.arsenalSkillsGrid.HasSlotWithIndex(newSlotIndex))
		{
			this.arsenalSkillsGrid.AddSkillView(skillView);
		}
	}

	private void RemoveSkillFromGrids(SkillView skillView)
	{
		if (this.soldierSkillsGrid != null)
		{
			this.soldierSkillsGrid.RemoveSkillView(skillView);
		}

		this.arsenalSkillsGrid.RemoveSkillView(skillView);
	}

	private bool TryBuySkillAtSlot(SkillsCollectionsFacade currentSkillsCollectionsFacade, int slotIndex)
	{
		return currentSkillsCollectionsFacade.TrySendBySkillRequest(slotIndex);
	}

	/// <summary>
	/// Example: after a level-up on slot 4, the view in slot 4 redraws, and the evolution timer is
	/// shown only if an evolution object exists and that skill is evolving.
	/// </summary>
	private void UpdateSkillSlotView(SkillSlot skillSlot)
	{
		SkillView skillView = this.GetSkillView(skillSlot.Index);
		skillView.UpdateView();

		if (this.evolution != null && skillSlot.Skill.IsInEvolution)
		{
			skillView.ShowEvolutionTimer(evolution);
		}
		else
		{
			skillView.HideEvolutionTimer();
		}
	}

	/// <summary>
	/// Both conditions must hold. Example: a class that can use the skill but is at soldier level 5
	/// when level 7 is required gets false.
	/// </summary>
	private bool IsSkillAvailable(Skill skill)
	{
		SoldierClass soldierClass = this.skillsCollections.SoldierClass;
		SkillName skillName = skill.Name;
		bool canUseSkill = soldierClass.CanUseSkill(skillName);
		return canUseSkill && !(this.skillsCollections.SoldierLevel < skillName.GetRequiredSoldierLevel(soldierClass));
	}

	/// <summary>
	/// Checked in priority order: the soldier details screen, then the troopers list, then an open
	/// arsenal popup; anything else reports Unknown.
	/// </summary>
	private AnalyticLogger.Screen GetScreenContext()
	{
		if (Singleton<MenuScreensController>.Instance.CurrentScreen != null)
		{
			if (Singleton<MenuScreensController>.Instance.CurrentScreen is SoldierParametersScreen)
			{
				return AnalyticLogger.Screen.TrooperDetails;
			}

			if (Singleton<MenuScreensController>.Instance.CurrentScreen is TroopersListScreen)
			{
				return AnalyticLogger.Screen.TrooperList;
			}
		}

		if (PopupManager.IsPopupActive(typeof(PopupArsenal)))
		{
			return AnalyticLogger.Screen.Arsenal;
		}

		return AnalyticLogger.Screen.Unknown;
	}

	/// <summary>
	/// Highlights from the drag's selection are cleared before any outcome is handled.
	/// </summary>
	private void DropSkill(SkillDroppedEventArgs e)
	{
		this.HideSkillsHighlight();

		switch (e.DropTarget)
		{
		case SkillViewDropTarget.Skill:
			this.DropToSkill(e);
			break;
		case SkillViewDropTarget.Slot:
			this.HandleDropToSlot(e);
			break;
		case SkillViewDropTarget.SkillsGrid:
			// Dropping onto a grid's empty space is not a move: the view slides back to the slot
			// it came from.
			Transform oldSlotTransform = this.GetSkillSlotTransform(e.DroppedSkillSlotIndex);
			MoveSkill(e.DroppedSkillView.transform, oldSlotTransform);
			break;
		case SkillViewDropTarget.Emptiness:
			// An evolving skill can't be offered for sale, so the view is simply returned to its
			// slot.
			if (e.DroppedSkillView.Skill.IsInEvolution)
			{
				ReturnSkillViewToPlace(e.DroppedSkillView);
			}
			else
			{
				ShowSellSkillPopup(e.DroppedSkillView);
			}

			break;
		}
	}

	/// <summary>
	/// The checks run in this order: a destination slot still waiting for a skill refuses the drop
	/// and the view slides back; an empty slot, or the view's own slot, is a plain move; any other
	/// slot is occupied and is handled as a merge.
	/// </summary>
	private void HandleDropToSlot(SkillDroppedEventArgs e)
	{
		int destinationSlotIndex = e.DestinationSlotIndex;
		Transform oldSlotTransform = this.GetSkillSlotTransform(e.DroppedSkillSlotIndex);

		if (this.skillsCollections.GetSlotsWaitingForSkills().Contains(e.DestinationSlotIndex))
		{
			this.MoveSkill(e.DroppedSkillView.transform, oldSlotTransform);
		}
		else if (this.skillsCollections.IsSlotEmpty(destinationSlotIndex) || e.DroppedSkillSlotIndex == destinationSlotIndex)
		{
			this.DropToSlot(e);
		}
		else
		{
			this.DropToSkill(e);
		}
	}

	private void DropToSlot(SkillDroppedEventArgs e)
	{
		SkillMoveResult skillMoveResult = this.skillsCollections.TryMoveSkill(e.DroppedSkillSlotIndex, e.DestinationSlotIndex);
		// The view tweens to the destination only when the facade reports Moved; Rejected and any
		// other result send it back to its old slot. Example: dragging from slot 3 to slot 8 ends
		// in slot 8 if moved and in slot 3 otherwise.
		int destinationSlotIndex = skillMoveResult == SkillMoveResult.Moved ? e.DestinationSlotIndex : e.DroppedSkillSlotIndex;
		Transform destinationSlotTransform = this.GetSkillSlotTransform(destinationSlotIndex);

		switch (skillMoveResult)
		{
		case SkillMoveResult.Moved:
			this.SyncronizeSkillWithGrids(e.DroppedSkillView, e.DroppedSkillSlotIndex);
			break;
		case SkillMoveResult.Rejected:
			this.ShowSkillUnavailableHint(e.DroppedSkillView.Skill.Name);
			break;
		}

		this.MoveSkill(e.DroppedSkillView.transform, destinationSlotTransform);
	}

	private void DropToSkill(SkillDroppedEventArgs e)
	{
		// The destination view is fetched before Merge is called because a merge can change what
		// sits in the destination slot.
		SkillView skillView = this.GetSkillView(e.DestinationSlotIndex);

		SkillsMergeResult mergeResult = this.skillsCollections.Merge(e.DroppedSkillSlotIndex, e.DestinationSlotIndex);

		switch (mergeResult.Type)
		{
		case SkillsMergeResultType.Partial:
			this.HandlePartialSkillMerge(e.DroppedSkillView, skillView, mergeResult);
			break;
		case SkillsMergeResultType.Full:
			this.HandleFullSkillMerge(e.DroppedSkillView, skillView, mergeResult);
			break;
		case SkillsMergeResultType.Failed:
			this.HandleSkillMergeFailure(e.DroppedSkillView, skillView, mergeResult);
			break;
		case SkillsMergeResultType.Rejected:
			this.HandleSkillMergeReject(e.DroppedSkillView, skillView);
			break;
		case SkillsMergeResultType.EvolutionRequired:
			this.HandleSkillMergeEvolutionRequired(e.DroppedSkillView, skillView);
			break;
		}
	}

	private void HandlePartialSkillMerge(SkillView droppedSkillView, SkillView destinationSlotSkillView, SkillsMergeResult mergeResult)
	{
		// In a partial merge both skills survive, so both views are redrawn and the dropped one
		// returns to the slot recorded in the source slot's previous state, with the max-level
		// hint shown over the destination.
		Transform destinationSlotTransform = this.GetSkillSlotTransform(mergeResult.SourceSlotPreviousState.Index);
		droppedSkillView.UpdateView();
		destinationSlotSkillView.UpdateView();
		this.MoveSkill(droppedSkillView.transform, destinationSlotTransform);
		this.ShowHintOnGrid(destinationSlotSkillView.transform, Constants.Colors.ORANGE, "SkillsMergeMaxLevel", HINT_APPEARING_TIME);
	}

	/// <summary>
	/// A full merge consumes the dropped skill: the destination view is redrawn and its slot effect
	/// played, the dropped view is destroyed, and the hint is chosen by comparing the merged skill
	/// with both previous slot states.
	/// </summary>
	private void HandleFullSkillMerge(SkillView droppedSkillView, SkillView destinationSlotSkillView, SkillsMergeResult mergeResult)
	{
		destinationSlotSkillView.UpdateView();
		this.ShowSlotFX(destinationSlotSkillView.Skill.SlotIndex);
		this.DestroySkillView(droppedSkillView);
		this.ShowFullSkillMergeHint(destinationSlotSkillView.transform, destinationSlotSkillView.Skill, mergeResult.DestinationSlotPreviousState,
			mergeResult.SourceSlotPreviousState);
	}

	private void HandleSkillMergeFailure(SkillView droppedSkillView, SkillView destinationSlotSkillView, SkillsMergeResult mergeResult)
	{
		// The source slot's transform and both slot indexes are captured before TrySwapSkills,
		// because the swap changes the skills' slot indexes.
		Transform sourceSlotPreviousTransform = this.GetSkillSlotTransform(mergeResult.SourceSlotPreviousState.Index);

		int oldDroppedSkillIndex = droppedSkillView.Skill.SlotIndex;
		int oldDestinationSlotSkillIndex = destinationSlotSkillView.Skill.SlotIndex;

		this.skillsCollections.TrySwapSkills(oldDroppedSkillIndex, oldDestinationSlotSkillIndex);
		Transform destinationSlotTransform = this.GetSkillSlotTransform(oldDestinationSlotSkillIndex);
		// Each view is moved to the grid that now owns its new slot, then the two views tween into
		// each other's old slots; the destination view is also brought forward with
		// MoveWidgetForward before its tween.
		this.SyncronizeSkillWithGrids(droppedSkillView, oldDroppedSkillIndex);
		this.SyncronizeSkillWithGrids(destinationSlotSkillView, oldDestinationSlotSkillIndex);

		this.MoveSkill(droppedSkillView.transform, destinationSlotTransform);
		destinationSlotSkillView.MoveWidgetForward();
		this.MoveSkill(destinationSlotSkillView.transform, sourceSlotPreviousTransform);
	}

	/// <summary>
	/// The dropped view always goes back. The destination skill is checked first, so when neither
	/// skill is usable only the destination skill's hint is shown.
	/// </summary>
	private void HandleSkillMergeReject(SkillView droppedSkillView, SkillView destinationSlotSkillView)
	{
		this.ReturnSkillViewToPlace(droppedSkillView);

		if (!this.IsSkillAvailable(destinationSlotSkillView.Skill))
		{
			this.ShowSkillUnavailableHint(destinationSlotSkillView.Skill.Name);
		}
		else if (!this.IsSkillAvailable(droppedSkillView.Skill))
		{
			this.ShowSkillUnavailableHint(droppedSkillView.Skill.Name);
		}
	}

	private void HandleSkillMergeEvolutionRequired(SkillView droppedSkillView, SkillView destinationSlotSkillView)
	{
		droppedSkillView.Hide();

		// The heavier skill is the one to evolve, with ties broken by higher grade and any
		// remaining tie going to the destination. Example: weights 3 and 2 pick the dropped view;
		// equal weights 2 and grades 1 and 1 pick the destination view.
		SkillView skillToEvolve = droppedSkillView.Skill.Weight > destinationSlotSkillView.Skill.Weight
			                          || (droppedSkillView.Skill.Weight == destinationSlotSkillView.Skill.Weight && droppedSkillView.Skill.Grade > destinationSlotSkillView.Skill.Grade)
			                          ? droppedSkillView
			                          : destinationSlotSkillView;

		Action<PopupSkillEvolutionConfirm.DialogResult> responseAction = result =>
			{
				// Whatever the dialog result, the hidden dropped view is shown and returned to its
				// slot; any result other than SkipTimer or OverTime does nothing more.
				this.ReturnSkillViewToPlace(droppedSkillView);

				if (result == PopupSkillEvolutionConfirm.DialogResult.SkipTimer)
				{
					this.skillsCollections.SkillInstantEvolutionRequest(skillToEvolve.Skill.SlotIndex);
				}
				else if (result == PopupSkillEvolutionConfirm.DialogResult.OverTime)
				{
					// A timed evolution starts only when the army has no evolution running;
					// otherwise the in-progress popup opens instead.
					if (GameContext.Game.Player.Army.Evolution == null || !GameContext.Game.Player.Army.Evolution.IsActive)
					{
						this.skillsCollections.StartSkillEvolution(skillToEvolve.Skill.SlotIndex);
					}
					else
					{
						// Slot indexes below ArsenalSlotsStartIndex belong to the soldier, so the
						// soldier id goes to the popup; arsenal slots pass null.
						if (skillToEvolve.Skill.SlotIndex < Dranera.PocketTroopers.Common.Constants.ArsenalSlotsStartIndex)
						{
							PopupManager.ShowEvolutionInProgressPopup(this.skillsCollections.SoldierId, skillToEvolve.Skill.SlotIndex);
						}
						else
						{
							PopupManager.ShowEvolutionInProgressPopup(null, skillToEvolve.Skill.SlotIndex);
						}
					}
				}
			};

		// Both the dialog's price and its duration come from config, keyed by the grade of the
		// view chosen to evolve.
		Money price = soldierConfiguration.GetGradeUpPrice(skillToEvolve.SkillGrade);
		TimeSpan evolutionChangeTimeLeftSpan = soldierConfiguration.GetGradeUpTime(skillToEvolve.SkillGrade);
		PopupManager.ShowSkillEvolutionConfirmationDialog(evolutionChangeTimeLeftSpan, Price.FromMoney(price), responseAction);
	}

	/// <summary>
	/// A skill at max level on its grade gets only the max-level hint; otherwise up to two hints
	/// can appear, one for a level-up and one for the stars still needed.
	/// </summary>
	private void ShowFullSkillMergeHint(Transform hintPivot, Skill destinationSlotSkill, SkillSlot destinationSlotPreviousState, SkillSlot sourceSlotPreviousState)
	{
		if (destinationSlotSkill.IsMaxLevelOnGrade)
		{
			this.ShowHintOnGrid(hintPivot, Constants.Colors.ORANGE, "SkillsMergeMaxLevel", HINT_APPEARING_TIME);
		}
		else
		{
			// Example: previous levels 3 and 2 merging into level 4 exceed the larger previous
			// level, 3, so the level-up hint is shown; a result of level 3 shows none.
			bool hasLevelUp = destinationSlotSkill.Level > Math.Max(destinationSlotPreviousState.Skill.Level, sourceSlotPreviousState.Skill.Level);

			if (hasLevelUp)
			{
				this.ShowHintOnGrid(hintPivot, Constants.Colors.LIGHT_GREEN, "SkillsMergeLevelUp", HINT_APPEARING_TIME);
			}

			int overweight = destinationSlotSkill.GetOverweightAtCurrentLevel();

			// Any positive overweight at the current level triggers the white hint, formatted with
			// the weight still required for the next level.
			if (overweight > 0)
			{
				int weightToNextLevel = destinationSlotSkill.GetWeightRequiredToNextLevel();
				this.ShowHintOnGrid(hintPivot, Constants.Colors.WHITE, "SkillsMergeStarsLeft", 0.15f, weightToNextLevel);
			}
		}
	}

	private void ShowSkillUnavailableHint(SkillName skillName)
	{
		string className = LocUtils.SoldierInfo.GetSoldierClassName(this.skillsCollections.SoldierClass);
		string hintMessage;

		// A class that can use the skill was blocked only by level, so the hint names the required
		// level; otherwise it says the class can't use the skill at all.
		if (this.skillsCollections.SoldierClass.CanUseSkill(skillName))
		{
			int requiredLevel = skillName.GetRequiredSoldierLevel(this.skillsCollections.SoldierClass);
			hintMessage = Loc.GetFormatedTranslation("Hints", "SkillCannotBeUsedBySoldierWithSmallLavel", className, requiredLevel);
		}
		else
		{
			hintMessage = Loc.GetFormatedTranslation("Hints", "SkillCannotBeUsedByClass", className);
		}

		Singleton<UIHintController>.Instance.ShowHint(hintMessage, Constants.Colors.WHITE);
	}

	/// <summary>
	/// The translated hint is a format string; formatParams fill its placeholders, and with none it
	/// is passed to string.Format unchanged.
	/// </summary>
	private void ShowHintOnGrid(Transform pivot, Color hintColor, string hintKey, float appearingTime, params object[] formatParams)
	{
		string hint = Loc.GetTranslation("Hints", hintKey);
		string formatedHint = string.Format(hint, formatParams);
		Singleton<UIHintController>.Instance.ShowHint(pivot, formatedHint, hintColor, HINT_FONT_SIZE, appearingTime, HINT_DISAPPEARING_TIME);
	}

	/// <summary>
	/// Doors are closed before the shop binding executes, and the binding gets a callback that
	/// sends the skill request for the same slot through the captured facade.
	/// </summary>
	private void ResourceBuyAcceptedHandler(BuyResourceAcceptedEventArgs e, SkillsCollectionsFacade currentSkillsCollectionsFacade, int desiredSlotIndex)
	{
		Shop shop = GameContext.Game.Shop;
		ShopProduct product = shop.GetResourceAqcuiringProduct(e.Resource, e.Amount);
		Action buyProductCallback = () => this.TryBuySkillAtSlot(currentSkillsCollectionsFacade, desiredSlotIndex);

		ShopProductAcquiringBinding acquiringBinding = new ShopProductAcquiringBinding(product, buyProductCallback);

		this.CloseDoors(desiredSlotIndex);
		acquiringBinding.Execute();
	}

	/// <summary>
	/// Doors close here whatever the request returns, unlike the direct purchase path, which closes
	/// them only after a successful request.
	/// </summary>
	private void ResourceBuyThroughVideoAdWatchingAcceptedHandler(SkillsCollectionsFacade currentSkillsCollectionsFacade, int desiredSlotIndex)
	{
		this.TryBuySkillAtSlot(currentSkillsCollectionsFacade, desiredSlotIndex);
		this.CloseDoors(desiredSlotIndex);
	}

	private void SkillSellOfferEventHandler(SkillView skillView, DialogResult result)
	{
		// Yes sells and destroys the view; any other result shows the view again in its slot.
		if (result == DialogResult.Yes)
		{
			this.SellSkill(skillView.Skill);
			this.DestroySkillView(skillView);
		}
		else
		{
			this.ReturnSkillViewToPlace(skillView);
		}
	}

	private void Skills_LevelUpSkillSucceded(SkillOperationEventArgs e)
	{
		this.UpdateSkillSlotView(e.SkillSlot);
	}

	/// <summary>
	/// Hides the progress HUD and redraws the evolved slot's view, refreshing its evolution timer.
	/// </summary>
	private void Skills_SkillEvolutionSucceded(SkillOperationEventArgs e)
	{
		PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
		this.UpdateSkillSlotView(e.SkillSlot);
	}

	/// <summary>
	/// When the facade or either grid changes its set of views, the matching per-view handlers are
	/// rebuilt so new views receive drop, tap and selection events.
	/// </summary>
	private void Skills_ArsenalSkillsCollectionsChanged()
	{
		this.UpdateArsenalSkillViewsEventHandlers();
	}

	private void Skills_SoldiersSkillsCollectionChanged()
	{
		this.UpdateSoldierSkilllViewsEventHandlers();
	}

	private void ArsenalSkillsGrid_SkillViewsUpdated()
	{
		this.UpdateArsenalSkillViewsEventHandlers();
	}

	private void SkillsGrid_SkillViewsUpdated()
	{
		this.UpdateSoldierSkilllViewsEventHandlers();
	}

	/// <summary>
	/// Opens the doors that TryBuySkillAtSlot or the purchase callbacks closed for that slot.
	/// </summary>
	private void Skills_SkillPurchaseSucceeded(SkillSlot skillSlot)
	{
		this.OpenDoors(skillSlot);
	}

	private void Skills_SkillSold()
	{
		PersistentGenericSingleton<ProgressHUD>.Instance.Hide();
	}

	private void SkillView_Dropped(SkillDroppedEventArgs e)
	{
		this.DropSkill(e);
	}

	/// <summary>
	/// Selecting a skill clears old highlights, then marks every view in both grids that the skill
	/// can merge with.
	/// </summary>
	private void SkillView_Selected(Skill skill)
	{
		this.HideSkillsHighlight();
		this.ShowSkillsHighlight(skill, this.SoldierSkillViews);
		this.ShowSkillsHighlight(skill, this.ArsenalSkillViews);
	}

	private void SkillView_SkillTapped(Skill skill)
	{
		this.SkillTapped(skill, this.soldierId);
	}

	/// <summary>
	/// Tapping clears the merge highlights and opens the skill info popup for the tapped skill
	/// against this manager's facade.
	/// </summary>
	private void SkillTapped(Skill skill, int soldierId)
	{
		HideSkillsHighlight();
		PopupManager.ShowSkillInfo(skill, this.skillsCollections, null, true);
	}

	/// <summary>
	/// Selecting an empty, purchasable slot on the soldier grid starts the purchase flow for that
	/// slot.
	/// </summary>
	private void SkillsGrid_SlotSelected(int slotIndex)
	{
		this.TryBuySkillAtSlot(slotIndex);
	}
}

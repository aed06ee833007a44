/*
 * Shows a mission's enemy lineup in its own camera view. SetSoldiers fills a growing pool of
 * soldier slots with enemy summaries, centres them and aims the camera. ShowView and HideView
 * switch the camera, the light and the input handlers on and off. When a new lineup arrives, the
 * old soldiers and count labels are cleared and the enemies go into the middle run of slots.
 * Selecting a slot, or stepping with the soldier switcher, moves the camera to that slot's pivot
 * and shows its soldier in the info presenter. Selecting also opens the soldier preview screen and
 * hands it this controller, whose ResetCamera returns the camera to the anchor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public sealed class AnotherArmyViewController : MonoBehaviour, IEnemyPreviewController
{
	[SerializeField]
	private Transform cameraAnchor;

	[SerializeField]
	private Camera cam;

	[SerializeField]
	private Light lights;

	[SerializeField]
	private Transform slotsParent;

	/// <summary>
	/// Slots created at runtime are appended here and never removed, so the count is the larger of
	/// the serialized count and the largest lineup seen so far.
	/// </summary>
	[SerializeField]
	private List<AbstractSoldierSlotView> slots;

	/// <summary>
	/// This and the two positions below are world positions for the slots' root, chosen by camera
	/// aspect ratio in SetSoldiersRoot.
	/// </summary>
	[SerializeField]
	private Transform position4X3;

	[SerializeField]
	private Transform position3X2;

	[SerializeField]
	private Transform position16X9;

	[SerializeField]
	private CameraRotationController cameraRotationController;

	[SerializeField]
	private CameraBlocker cameraBlocker;

	[SerializeField]
	private AbstractSoldierSlotSwitcher soldierSwitcher;

	[SerializeField]
	private AnotherArmySoldierInfoPresenter opponentSoldierInfoPresenter;

	[SerializeField]
	private RankLabelView rankLabelViewPrefab;

	[SerializeField]
	private GameObject enemySummaryCountPrefab;

	[SerializeField]
	private GameObject slotPrefab;

	/// <summary>
	/// Last lineup shown; SetSoldiers skips rebuilding when a new array equals it element by
	/// element.
	/// </summary>
	private MissionEnemySummary[] cachedOpponentData;

	/// <summary>
	/// Count labels made for the current lineup, destroyed by ClearSlots before the next lineup is
	/// built.
	/// </summary>
	private List<GameObject> enemySoldierSummaryLabels;

	/// <summary>
	/// True only when the view was shown over MissionBriefingScreen; the rotation controller is not
	/// enabled otherwise.
	/// </summary>
	private bool isCameraControllerEnabled;

	/// <summary>
	/// Set while a TweenCamera tween runs, so ShowView leaves the rotation controller to that
	/// tween's finish callback.
	/// </summary>
	private bool isTweeningCamera;

	[SerializeField]
	private float cameraTweenDuration = 2f;

	[SerializeField]
	private float distanceBetweenSlots = 1f;

	private MenuScreensController ScreensController
	{
		get
		{
			return Singleton<MenuScreensController>.Instance;
		}
	}

	/// <summary>
	/// The view starts hidden, and the slots' root is placed once, for the aspect the camera has at
	/// this point.
	/// </summary>
	private void Start()
	{
		HideView();
		SetSoldiersRoot();
	}

	public void SetSoldiers(MissionEnemySummary[] enemies)
	{
		// The same reference, or equal elements in the same order, counts as unchanged, so passing
		// the same data again does no work.
		if (!ArraysEqual(cachedOpponentData, enemies))
		{
			ClearSlots();
			// Negative when there are already enough slots, and CreateSlots then makes none; for
			// example, 3 slots and 5 enemies create 2.
			int slotsLack = enemies.Length - slots.Count;
			CreateSlots(slotsLack);
			FillSlots(enemies);
		}
	}

	public void ShowView()
	{
		cam.enabled = (lights.enabled = true);
		// Rotation is offered only on the mission briefing screen, and only when the lineup is
		// wider than the screen; IsSlotFitScreen throws if no slot holds a soldier.
		bool isCameraControllerEnabled = ScreensController.CurrentScreen is MissionBriefingScreen;
		this.isCameraControllerEnabled = isCameraControllerEnabled;
		// While a TweenCamera tween runs, its finish callback sets the rotation controller
		// instead, measured from the camera's final position.
		if (!isTweeningCamera)
		{
			cameraRotationController.IsEnabled = this.isCameraControllerEnabled && !IsSlotFitScreen();
		}
		AddEventHandlers();
	}

	public void HideView()
	{
		cam.enabled = (lights.enabled = false);
		cameraRotationController.IsEnabled = false;
		RemoveEventHandlers();
	}

	/// <summary>
	/// Re-enables input on filled slots, which was turned off when the preview screen opened, and
	/// sends the camera back to the anchor placed by the last repositioning.
	/// </summary>
	public void ResetCamera()
	{
		SetEnabledSlotsInput(true);
		TweenCamera(cameraAnchor);
	}

	/// <summary>
	/// Compares elements with EqualityComparer&lt;T&gt;.Default, so equality follows the element
	/// type's own Equals.
	/// </summary>
	private static bool ArraysEqual<T>(T[] array1, T[] array2)
	{
		if (object.ReferenceEquals(array1, array2))
		{
			return true;
		}
		if (array1 == null || array2 == null)
		{
			return false;
		}
		if (array1.Length != array2.Length)
		{
			return false;
		}
		EqualityComparer<T> equalityComparer = EqualityComparer<T>.Default;
		for (int i = 0; i < array1.Length; i++)
		{
			if (!equalityComparer.Equals(array1[i], array2[i]))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// With a tolerance of 0.01, an aspect of 1.7778 matches 16/9 (1.7777...), while 1.6 matches
	/// neither 16/9 nor 1.5.
	/// </summary>
	private static bool EqualsApproximately(float a, float b)
	{
		return Math.Abs(a - b) < 0.01f;
	}

	/// <summary>
	/// Lays every slot out along local X from zero, one spacing apart; with spacing 1, five slots
	/// sit at 0, 1, 2, 3 and 4.
	/// </summary>
	[ContextMenu("Reposition Slots")]
	private void RepositionSlots()
	{
		for (int i = 0; i < slots.Count; i++)
		{
			AbstractSoldierSlotView slot = slots[i];
			Transform slotTransform = slot.transform;
			float x = (float)i * distanceBetweenSlots;
			slotTransform.localPosition = new Vector3(x, 0f, 0f);
		}
	}

	private void CreateSlots(int slotsLack)
	{
		// New slots share this view's camera for interaction, sit at the root's origin until
		// RepositionSlots spreads them, and join the end of the list.
		for (; slotsLack > 0; slotsLack--)
		{
			int count = slots.Count;
			Transform parent = slotsParent.transform;
			GameObject slotObject = (GameObject)UnityEngine.Object.Instantiate(slotPrefab);
			slotObject.name = $"{count + slotsLack}";
			InteractiveObjectInputController inputController = slotObject.GetComponent<InteractiveObjectInputController>();
			AbstractSoldierSlotView slot = slotObject.GetComponent<AbstractSoldierSlotView>();
			slots.Add(slot);
			inputController.SetInteractionCamera(cam);
			slot.transform.parent = parent;
			slot.transform.localPosition = Vector3.zero;
			// Handlers also attach in AddEventHandlers, which first detaches them, so a slot created
			// here gets Slot_Selected once.
			slot.Selected += Slot_Selected;
		}
	}

	private void FillSlots(MissionEnemySummary[] enemies)
	{
		int enemiesCount = enemies.Length;
		enemySoldierSummaryLabels = new List<GameObject>(enemiesCount);
		// Centres the lineup in the slot list with integer division: 5 slots and 3 enemies start
		// at index 1 and fill slots 1 to 3; 5 slots and 2 enemies start at 1 and fill 1 and 2.
		int fromIndex = (slots.Count - enemiesCount) / 2;
		List<AbstractSoldierSlotView> filledSlots = new List<AbstractSoldierSlotView>(slots.Count);
		foreach (MissionEnemySummary enemy in enemies)
		{
			AbstractSoldierSlotView slot = slots[fromIndex];
			SetupSlot(slot, enemy);
			filledSlots.Add(slot);
			fromIndex++;
		}
		// Throws if enemies is empty, because filledSlots has no elements.
		Transform firstFilledSlot = filledSlots[0].transform;
		Transform lastFilledSlot = filledSlots[filledSlots.Count - 1].transform;
		RepositionSlots(firstFilledSlot, lastFilledSlot);
		SetupCameraBlocker(firstFilledSlot, lastFilledSlot);
		// The switcher steps only through the filled slots, in lineup order.
		soldierSwitcher.Initialize(filledSlots);
		// Cached last, so if a step above throws, the old cache stays and the next call rebuilds.
		cachedOpponentData = enemies;
	}

	private void ClearSlots()
	{
		// Slots are kept for reuse; only their soldiers and the count labels are removed.
		foreach (AbstractSoldierSlotView slot in slots)
		{
			slot.RemoveSoldier();
		}
		if (enemySoldierSummaryLabels != null)
		{
			foreach (GameObject enemySoldierSummaryLabel in enemySoldierSummaryLabels)
			{
				UnityEngine.Object.Destroy(enemySoldierSummaryLabel);
			}
			enemySoldierSummaryLabels.Clear();
		}
	}

	/// <summary>
	/// Example with spacing 1, five slots, and filled slots at local X 1 and 3: the span is 2, so
	/// the root's local X becomes -1. The camera anchor is then set, in the root's space, to X 2,
	/// the middle of the filled slots, and the camera snaps to it.
	/// </summary>
	private void RepositionSlots(Transform firstFilledSlot, Transform lastFilledSlot)
	{
		RepositionSlots();
		Transform slotParentTransform = slotsParent.transform;
		float slotsCenterOffset = (lastFilledSlot.localPosition - firstFilledSlot.localPosition).x;
		// Sets the root's local X to minus half the filled span whatever it was before, so
		// repeated calls do not accumulate.
		float deltaX = (0f - slotsCenterOffset) / 2f - slotParentTransform.localPosition.x;
		slotParentTransform.localPosition += new Vector3(deltaX, 0f, 0f);
		Transform currentCameraAnchorParent = cameraAnchor.parent;
		// Setting Transform.parent keeps the world position in Unity, so the anchor's X can be set
		// in the root's space and its old parent restored without moving it.
		cameraAnchor.parent = slotsParent.transform;
		float cameraCenterOffset = (lastFilledSlot.localPosition + firstFilledSlot.localPosition).x / 2f;
		cameraAnchor.localPosition += new Vector3(cameraCenterOffset - cameraAnchor.localPosition.x, 0f, 0f);
		cameraAnchor.parent = currentCameraAnchorParent;
		// Snaps the camera without a tween, so a new lineup opens already framed.
		cam.transform.position = cameraAnchor.position;
		cam.transform.rotation = cameraAnchor.rotation;
	}

	private void SetupSlot(AbstractSoldierSlotView slot, MissionEnemySummary enemy)
	{
		slot.SetSoldier(enemy.Soldier, "OpponentView");
		slot.ShowRankLabel(rankLabelViewPrefab, cam);
		SetupSoldierCountLabel(slot, enemy.Count);
	}

	/// <summary>
	/// The blocker's borders lie one slot spacing beyond the outer filled slots, in world space.
	/// </summary>
	private void SetupCameraBlocker(Transform firstFilledSlot, Transform lastFilledSlot)
	{
		Vector3 firstFilledSlotPosition = firstFilledSlot.position - new Vector3(distanceBetweenSlots, 0f, 0f);
		Vector3 lastFilledSlotPosition = lastFilledSlot.position + new Vector3(distanceBetweenSlots, 0f, 0f);
		cameraBlocker.SetBorders(firstFilledSlotPosition, lastFilledSlotPosition);
	}

	private void SetupSoldierCountLabel(AbstractSoldierSlotView slot, int count)
	{
		GameObject labelObject = (GameObject)UnityEngine.Object.Instantiate(enemySummaryCountPrefab);
		Transform labelTransform = labelObject.transform;
		UILabel label = labelObject.GetComponentInChildren<UILabel>();
		labelTransform.parent = slot.RankBadgePivot;
		labelTransform.localRotation = Quaternion.identity;
		labelTransform.localPosition = new Vector3(175f, -600f, 0f);
		labelTransform.localScale = Vector3.one;
		// The count is formatted with the invariant culture, so 12 becomes "12" before the
		// localized template wraps it.
		label.text = Loc.GetFormatedTranslation("OpponentSelectionScreen", "EnemiesCount", count.ToString(CultureInfo.InvariantCulture));
		enemySoldierSummaryLabels.Add(labelObject);
	}

	private void UpdatePresenters(AbstractSoldierData soldier)
	{
		opponentSoldierInfoPresenter.ShowSoldier(soldier);
	}

	/// <summary>
	/// Takes the first filled slot in list order, steps one spacing left of it, and reports a fit
	/// when that point projects right of the screen's left edge; a screen X of -40 means the lineup
	/// overflows, so ShowView enables rotation.
	/// </summary>
	private bool IsSlotFitScreen()
	{
		AbstractSoldierSlotView firstFilledSlot = null;
		foreach (AbstractSoldierSlotView slot in slots)
		{
			if (!slot.IsEmpty)
			{
				firstFilledSlot = slot;
				break;
			}
		}
		if (firstFilledSlot != null)
		{
			Vector3 position = firstFilledSlot.transform.position - new Vector3(distanceBetweenSlots, 0f, 0f);
			Vector3 screenPoint = cam.WorldToScreenPoint(position);
			return screenPoint.x > 0f;
		}
		throw new ArgumentException($"Attempt to show mission without opponents!");
	}

	private void TweenCamera(Transform to)
	{
		// Within 0.01 units the camera snaps instead of tweening, and the rotation controller is
		// left as it is.
		if (Vector3.Distance(cam.transform.position, to.position) < 0.01f)
		{
			cam.transform.position = to.position;
			cam.transform.rotation = to.rotation;
		}
		else
		{
			TweenTransform tweenTransform = TweenTransform.Begin(cam.gameObject, cameraTweenDuration, cam.transform, to);
			isTweeningCamera = true;
			// When the tween ends, rotation is re-evaluated from the camera's new position.
			EventDelegate.Callback callback = delegate
			{
				isTweeningCamera = false;
				cameraRotationController.IsEnabled = (isCameraControllerEnabled && !IsSlotFitScreen());
			};
			tweenTransform.SetOnFinished(callback);
		}
	}

	private void AddEventHandlers()
	{
		// Slot handlers are detached before being attached, so repeated calls leave one
		// subscription per slot; switcher handlers are added without that step, so each call adds
		// one subscription and each HideView removes one.
		soldierSwitcher.IsEnabled = true;
		soldierSwitcher.MovedForward += SoldierSwitcher_MoveForward;
		soldierSwitcher.MovedBackward += SoldierSwitcher_MoveBackward;
		foreach (AbstractSoldierSlotView slot in slots)
		{
			slot.Selected -= Slot_Selected;
			slot.Selected += Slot_Selected;
		}
	}

	private void RemoveEventHandlers()
	{
		soldierSwitcher.IsEnabled = false;
		soldierSwitcher.MovedForward -= SoldierSwitcher_MoveForward;
		soldierSwitcher.MovedBackward -= SoldierSwitcher_MoveBackward;
		foreach (AbstractSoldierSlotView slot in slots)
		{
			slot.Selected -= Slot_Selected;
		}
	}

	/// <summary>
	/// Falls back to the 4:3 position for any aspect that matches neither 16:9 nor 3:2 within 0.01.
	/// </summary>
	private void SetSoldiersRoot()
	{
		Vector3 position = position4X3.position;
		if (EqualsApproximately(cam.aspect, 16f / 9f))
		{
			position = position16X9.position;
		}
		else if (EqualsApproximately(cam.aspect, 1.5f))
		{
			position = position3X2.position;
		}
		slotsParent.position = position;
	}

	/// <summary>
	/// Empty slots ignore selection. This tween starts directly, without the isTweeningCamera flag
	/// or the finish callback that TweenCamera sets.
	/// </summary>
	private void Slot_Selected(AbstractSoldierSlotView slot)
	{
		if (!slot.IsEmpty)
		{
			TweenTransform.Begin(cam.gameObject, cameraTweenDuration, cam.transform, slot.CameraPivot);
			soldierSwitcher.SetCurrentObject(slot);
			ShowSoldierParametersScreen();
			UpdatePresenters(slot.Soldier);
		}
	}

	private void ShowSoldierParametersScreen()
	{
		// Filled slots stop taking selections while the preview screen is open; ResetCamera turns
		// them back on.
		SetEnabledSlotsInput(false);
		AnotherArmySoldierPreviewScreen screen = ScreensController.GetScreen<AnotherArmySoldierPreviewScreen>();
		// The screen receives this controller before it is shown.
		screen.SetEnemyPreviewController(this);
		ScreensController.ShowScreen<AnotherArmySoldierPreviewScreen>();
	}

	private void SetEnabledSlotsInput(bool isEnabled)
	{
		foreach (AbstractSoldierSlotView slot in slots)
		{
			if (!slot.IsEmpty)
			{
				slot.IsInteractive = isEnabled;
			}
		}
	}

	/// <summary>
	/// Both switcher directions tween to the slot's pivot and show its soldier; rotation is
	/// re-checked when the tween finishes.
	/// </summary>
	private void SoldierSwitcher_MoveBackward(AbstractSoldierSlotView slot)
	{
		TweenCamera(slot.CameraPivot);
		UpdatePresenters(slot.Soldier);
	}

	private void SoldierSwitcher_MoveForward(AbstractSoldierSlotView slot)
	{
		TweenCamera(slot.CameraPivot);
		UpdatePresenters(slot.Soldier);
	}
}

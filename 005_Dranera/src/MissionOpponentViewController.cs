/*
 * Shows the enemy soldiers from mission summaries in a row of slot views and lets the player look
 * at each soldier. SetSoldiers rebuilds the row only when the data differs from the cached array.
 * A rebuild empties the old slots, destroys the count labels, adds slots from a prefab when too
 * few exist and fills a run of slots. It then lays the slots out, moves the camera anchor and
 * camera, sets the camera blocker's borders and hands the filled slots to the soldier switcher.
 * Selecting a slot, or moving the switcher, moves the camera to that slot's pivot and updates the
 * info presenter.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class MissionOpponentViewController : EnemyPreviewController
{
    [SerializeField]
    private float cameraTweenDuration = 2f;

    [SerializeField]
    private Transform cameraAnchor;

    [SerializeField]
    private Camera cam;

    [SerializeField]
    private Light lights;

    [SerializeField]
    private Transform slotsParent;

    [SerializeField]
    private List<AbstractSoldierSlotView> slots;

    /// <summary>
    /// Spacing along local X between neighbouring slots. It is also the margin past the first and
    /// last filled slots, used for the camera blocker borders and for the on-screen test.
    /// </summary>
    [SerializeField]
    private float distanceBetweenSlots = 1f;

    /// <summary>
    /// Preset positions for the slot root, picked by camera aspect in SetSoldiersRoot. The 4:3
    /// preset is used for any aspect that matches neither 16:9 nor 3:2.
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
    private OpponentSoldierInfoPresenter opponentSoldierInfoPresenter;

    [SerializeField]
    private RankLabelView rankLabelViewPrefab;

    [SerializeField]
    private GameObject enemySummaryCountPrefab;

    [SerializeField]
    private GameObject slotPrefab;

    /// <summary>
    /// Set in ShowView from whether the current screen is the campaign mission briefing screen.
    /// Read again when a camera tween finishes.
    /// </summary>
    private bool isCameraControllerEnabled;

    /// <summary>
    /// True only while a tween started by TweenCamera runs. ShowView then leaves rotation control
    /// to the tween's finish callback. Tweens started in Slot_Selected do not set it.
    /// </summary>
    private bool isTweeningCamera;

    /// <summary>
    /// The last array FillSlots finished with. It is stored only after a fill succeeds.
    /// </summary>
    private MissionEnemySummary[] cachedOpponentData;

    /// <summary>
    /// Count labels made by the current fill, destroyed by ClearSlots. It stays null until the
    /// first fill.
    /// </summary>
    private List<GameObject> enemySoldierSummaryLabels;

    private MenuScreensController ScreensController
    {
        get
        {
            return Singleton<MenuScreensController>.Instance;
        }
    }

    /// <summary>
    /// Starts hidden, which turns off the camera, light and rotation and detaches handlers. Then it
    /// places the slot root for the screen aspect.
    /// </summary>
    protected void Start()
    {
        HideView();
        SetSoldiersRoot();
    }

    public void SetSoldiers(MissionEnemySummary[] enemies)
    {
        // An array with the same summaries compares equal under the default comparer and keeps the
        // current slots untouched.
        if (!ArraysEqual(cachedOpponentData, enemies))
        {
            ClearSlots();

            // Zero or negative when there are already enough slots, and then CreateSlots adds
            // none. For example, 5 enemies and 3 slots add 2.
            int slotsLack = enemies.Length - slots.Count;
            CreateSlots(slotsLack);
            FillSlots(enemies);
        }
    }

    public override void ShowView()
    {
        cam.enabled = lights.enabled = true;

        // Only on the mission briefing screen is IsSlotFitScreen evaluated here, thanks to
        // short-circuiting. Rotation is then allowed only when the left end of the row is off
        // screen.
        var isMissionBriefingScreenShown = ScreensController.CurrentScreen is CampaignMissionBriefingScreen;
        isCameraControllerEnabled = isMissionBriefingScreenShown;

        if (!isTweeningCamera)
        {
            cameraRotationController.IsEnabled = isCameraControllerEnabled && !IsSlotFitScreen();
        }

        // Each handler is removed before it is added, so repeated ShowView calls never attach it
        // twice.
        AddEventHandlers();
    }

    public override void HideView()
    {
        cam.enabled = lights.enabled = false;
        cameraRotationController.IsEnabled = false;

        RemoveEventHandlers();
    }

    /// <summary>
    /// Turns input back on for the filled slots that ShowSoldierParametersScreen turned off. Then
    /// it moves the camera back to the anchor placed by RepositionSlots.
    /// </summary>
    public override void ResetCamera()
    {
        SetEnabledSlotsInput(true);
        TweenCamera(cameraAnchor);
    }

    private void AddEventHandlers()
    {
        soldierSwitcher.IsEnabled = true;
        soldierSwitcher.MovedForward -= SoldierSwitcher_MoveForward;
        soldierSwitcher.MovedForward += SoldierSwitcher_MoveForward;
        soldierSwitcher.MovedBackward -= SoldierSwitcher_MoveBackward;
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

    private void SetSoldiersRoot()
    {
        var position = slotsParent.transform;

        var newPosition = position4X3.position;

        // Within 0.01, so an aspect of 1.7778 picks 16:9, while 1.6 keeps the 4:3 preset.
        if (EqualsApproximately(cam.aspect, 16f / 9f))
        {
            newPosition = position16X9.position;
        }
        else if (EqualsApproximately(cam.aspect, 1.5f))
        {
            newPosition = position3X2.position;
        }

        position.position = newPosition;
    }

    [ContextMenu("Reposition Slots")]
    private void RepositionSlots()
    {
        // Puts every slot, filled or not, at a local x of index times spacing. With spacing 1,
        // slots 0 to 3 sit at x 0, 1, 2 and 3.
        for (int i = 0; i < slots.Count; i++)
        {
            AbstractSoldierSlotView slot = slots[i];
            var slotTransform = slot.transform;

            var offset = i * distanceBetweenSlots;
            slotTransform.localPosition = new Vector3(offset, 0, 0);
        }
    }

    private void CreateSlots(int slotsLack)
    {
        // Each new slot goes under the slot root at the origin. It gets this view's camera for
        // input and a selection handler. RepositionSlots spreads the slots out later.
        for (; slotsLack > 0; slotsLack--)
        {
            int index = slots.Count;

            Transform parent = slotsParent.transform;

            var slotObject = (GameObject)Instantiate(slotPrefab);
            slotObject.name = string.Format("{0}", index + slotsLack);
            var inputController = slotObject.GetComponent<InteractiveObjectInputController>();
            var slot = slotObject.GetComponent<AbstractSoldierSlotView>();
            slots.Add(slot);

            inputController.SetInteractionCamera(cam);
            slot.transform.parent = parent;
            slot.transform.localPosition = Vector3.zero;
            slot.Selected += Slot_Selected;
        }
    }
    
    private void FillSlots(MissionEnemySummary[] enemies)
    {
        var enemiesCount = enemies.Length;
        // The label list is replaced on every fill; ClearSlots has already destroyed the earlier
        // labels.
        enemySoldierSummaryLabels = new List<GameObject>(enemiesCount);

        // Integer division picks the starting slot. With 7 slots and 3 enemies the enemies go into
        // slots 2, 3 and 4. With 6 slots and 3 enemies they start at slot 1. With equal counts
        // they start at 0.
        var fromIndex = (slots.Count - enemiesCount) / 2;

        var filledSlots = new List<AbstractSoldierSlotView>(slots.Count);
        foreach (MissionEnemySummary enemy in enemies)
        {
            var slot = slots[fromIndex];

            SetupSlot(slot, enemy);
            filledSlots.Add(slot);
            fromIndex++;
        }

        // Needs at least one enemy. With none, indexing the empty list throws.
        Transform slot1 = filledSlots[0].transform;
        Transform slot2 = filledSlots[filledSlots.Count - 1].transform;

        RepositionSlots(slot1, slot2);
        SetupCameraBlocker(slot1, slot2);

        soldierSwitcher.Initialize(filledSlots);

        // Set last, so a fill that throws partway does not count as shown.
        cachedOpponentData = enemies;
    }

    /// <summary>
    /// Removes soldiers but keeps the slot objects for reuse; only the count labels are destroyed.
    /// </summary>
    private void ClearSlots()
    {
        foreach (AbstractSoldierSlotView slot in slots)
        {
            slot.RemoveSoldier();
        }

        if (enemySoldierSummaryLabels != null)
        {
            foreach (GameObject label in enemySoldierSummaryLabels)
            {
                Destroy(label);
            }

            enemySoldierSummaryLabels.Clear();
        }
    }

    /// <summary>
    /// Lays out all slots, then sets the root's local x to minus half the width of the filled run.
    /// Example: with filled slots at local x 2 and 4, the width is 2 and the root moves to x -1.
    /// The camera anchor then moves to local x 3 inside the root.
    /// </summary>
    private void RepositionSlots(Transform firstFilledSlot, Transform lastFilledSlot)
    {
        RepositionSlots();

        var slotParentTransform = slotsParent.transform;
        var slotsCenterOffset = (lastFilledSlot.localPosition - firstFilledSlot.localPosition).x;

        var deltaX = -slotsCenterOffset / 2 - slotParentTransform.localPosition.x;
        slotParentTransform.localPosition += new Vector3(deltaX, 0, 0);

        Transform currentCameraAnchorParent = cameraAnchor.parent;
        // The Transform.parent setter keeps world position by default. So the anchor's x can be
        // set in the slot root's space and the anchor then returned to its own parent, with y and
        // z kept.
        cameraAnchor.parent = slotsParent.transform;
        var cameraCenterOffset = (lastFilledSlot.localPosition + firstFilledSlot.localPosition).x / 2;
        cameraAnchor.localPosition += new Vector3(cameraCenterOffset - cameraAnchor.localPosition.x, 0, 0);
        cameraAnchor.parent = currentCameraAnchorParent;

        // The camera snaps here without a tween.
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
    /// The borders sit one spacing beyond the first and last filled slots in world space. Slots at
    /// world x 1 and 3 with spacing 1 give borders at 0 and 4.
    /// </summary>
    private void SetupCameraBlocker(Transform firstFilledSlot, Transform lastFilledSlot)
    {
        var firstFilledSlotPosition = firstFilledSlot.position - new Vector3(distanceBetweenSlots, 0f, 0f);
        var lastFilledSlotPosition = lastFilledSlot.position + new Vector3(distanceBetweenSlots, 0f, 0f);

        cameraBlocker.SetBorders(firstFilledSlotPosition, lastFilledSlotPosition);
    }

    private void SetupSoldierCountLabel(AbstractSoldierSlotView slot, int count)
    {
        var labelObject = (GameObject)Instantiate(enemySummaryCountPrefab);
        var transform = labelObject.transform;
        var label = labelObject.GetComponentInChildren<UILabel>();

        transform.parent = slot.RankBadgePivot;
        transform.localRotation = Quaternion.identity;
        // A fixed offset in the rank badge pivot's local space, with unit scale and no rotation
        // relative to it.
        transform.localPosition = new Vector3(175, -600, 0);
        transform.localScale = Vector3.one;

        // The count is formatted with the invariant culture and placed into the localized
        // template.
        label.text = Loc.GetFormatedTranslation("OpponentSelectionScreen", "EnemiesCount", count.ToString(CultureInfo.InvariantCulture));

        enemySoldierSummaryLabels.Add(labelObject);
    }

    private void UpdatePresenters(AbstractSoldierData soldier)
    {
        opponentSoldierInfoPresenter.ShowSoldier(soldier);
    }

    /// <summary>
    /// Takes the first non-empty slot in list order and projects a point one spacing to its left. A
    /// screen x above 0 means the left end of the row is on screen. It throws when every slot is
    /// empty.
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
            Transform firstSlotTransform = firstFilledSlot.transform;
            var firstSlotOffset = firstSlotTransform.position - new Vector3(distanceBetweenSlots, 0f, 0f);
            var screenPoint = cam.WorldToScreenPoint(firstSlotOffset);

            return screenPoint.x > 0;
        }

        throw new ArgumentException(string.Format("Attempt to show mission without opponents!"));
    }

    private void TweenCamera(Transform to)
    {
        // Within 0.01 units the camera copies position and rotation at once. No tween or callback
        // starts, so isTweeningCamera stays false.
        bool isCameraInitialTransform = Vector3.Distance(cam.transform.position, to.position) < 0.01f;
        if (isCameraInitialTransform)
        {
            cam.transform.position = to.position;
            cam.transform.rotation = to.rotation;
            return;
        }

        isTweeningCamera = true;

        TweenTransform tweenTransform = TweenTransform.Begin(cam.gameObject, cameraTweenDuration, cam.transform, to);

        // When the tween ends, rotation control is worked out again with the same rule ShowView
        // uses.
        EventDelegate.Callback onCameraTweenFinished = delegate
        {
            isTweeningCamera = false;
            cameraRotationController.IsEnabled = isCameraControllerEnabled && !IsSlotFitScreen();
        };

        tweenTransform.SetOnFinished(onCameraTweenFinished);
    }

    /// <summary>
    /// The same reference, or both null, counts as equal. One null or different lengths counts as
    /// unequal. Otherwise the arrays are compared element by element with T's default comparer.
    /// </summary>
    private static bool ArraysEqual<T>(T[] array1, T[] array2)
    {
        if (ReferenceEquals(array1, array2))
        {
            return true;
        }

        if ((array1 == null) || (array2 == null))
        {
            return false;
        }

        if (array1.Length != array2.Length)
        {
            return false;
        }

        EqualityComparer<T> comparer = EqualityComparer<T>.Default;

        for (int index = 0; index < array1.Length; index++)
        {
            if (!comparer.Equals(array1[index], array2[index]))
            {
                return false;
            }
        }

        return true;
    }

    private static bool EqualsApproximately(float a, float b)
    {
        return Math.Abs(a - b) < 0.01f;
    }

    /// <summary>
    /// Empty slots are ignored. The tween here starts directly, with no snap check and no finish
    /// callback, so isTweeningCamera and rotation control are left as they are.
    /// </summary>
    private void Slot_Selected(AbstractSoldierSlotView slot)
    {
        if (slot.IsEmpty)
        {
            return;
        }

        TweenTransform.Begin(cam.gameObject, cameraTweenDuration, cam.transform, slot.CameraPivot);
        soldierSwitcher.SetCurrentObject(slot);
        ShowSoldierParametersScreen();
        UpdatePresenters(slot.Soldier);
    }

    private void ShowSoldierParametersScreen()
    {
        // Filled slots stop responding to selection while the preview screen is up; ResetCamera
        // turns them back on.
        SetEnabledSlotsInput(false);

        var screen = ScreensController.GetScreen<OpponentSoldierPreviewScreen>();
        // The screen gets this controller before it is shown.
        screen.SetEnemyPreviewController(this);
        ScreensController.ShowScreen<OpponentSoldierPreviewScreen>();
    }

    /// <summary>
    /// Empty slots keep whatever interactive state they had.
    /// </summary>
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
    /// Moving backward and moving forward do the same thing with the slot the switcher gives.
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

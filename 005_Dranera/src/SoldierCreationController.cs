/*
 * Fills an ordered list of slot views with rookie templates from the player's recruitment field
 * and hands the filled ones to a switcher. It then fits the recruit-field camera's movement line
 * to those slots. A slot is selected by a tap or by a switcher step: it becomes selected, the
 * other slots are deselected and the camera tweens to its pivot. Then either the SlotSelected
 * event fires at once, or the soldier creation screen opens after a delay and the event fires. The
 * slots are refilled whenever a soldier is created or deleted, or new rookies arrive. Start relies
 * on the field and army cached in Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dranera.PocketTroopers;
using UnityEngine;

public sealed class SoldierCreationController : MonoBehaviour
{
    /// <summary>
    /// Seconds the camera takes to tween to a selected slot's pivot.
    /// </summary>
    private const float TWEEN_TO_SOLDIER_DURATION = 0.4f;

    [SerializeField] private RecruitFieldCameraController recruitFieldCameraController;
    [SerializeField] private CreationSlotSwitcher soldierSwitcher;
    /// <summary>
    /// Templates fill this list from index 0, so occupied slots always form an unbroken prefix.
    /// </summary>
    [SerializeField] private List<SoldierCreationSlotView> soldierSlots = new List<SoldierCreationSlotView>();
    /// <summary>
    /// Seconds to wait before opening the soldier creation screen when the recruitment field screen
    /// is current.
    /// </summary>
    [SerializeField] private float screenDelay = 1f;

    private Army army;
    private TrainingField recruitmentField;
    /// <summary>
    /// False when only one slot is occupied, so the camera stays fixed on that single rookie.
    /// </summary>
    private bool isCameraControllerEnabled = true;

    private MenuScreensController ScreensController
    {
        get { return Singleton<MenuScreensController>.Instance; }
    }

    private MenuScreen CurrentScreen
    {
        get { return ScreensController.CurrentScreen; }
    }

    private MilitaryBaseCameraManager MilitaryBaseCameraManager
    {
        get { return Singleton<MilitaryBaseCameraManager>.Instance; }
    }

    public event Action<SoldierCreationData> SlotSelected;
    
    public bool IsCameraControllerEnabled
    {
        get { return isCameraControllerEnabled; }
        private set { isCameraControllerEnabled = value; }
    }

    /// <summary>
    /// Builds a new array on each access.
    /// </summary>
    public SoldierCreationSlotView[] OccupiedSlots
    {
        get { return GetOccupiedSlots().ToArray(); }
    }

    private void Awake()
    {
        recruitmentField = GameContext.Game.Player.RecruitmentField;
        army = GameContext.Game.Player.Army;
        MilitaryBaseCameraManager.NavigationStarted += CameraManager_NavigationStarted;
    }

    /// <summary>
    /// Copies the enabled flag onto the recruitment field anchor each time navigation heads there,
    /// so the anchor reflects the latest slot count.
    /// </summary>
    private void CameraManager_NavigationStarted(CameraAnchor anchor)
    {
        if (anchor.NavigationInfo.AnchorId == MilitaryBaseCameraAnchorId.RecruitmentField)
        {
            anchor.IsCameraInteractive = isCameraControllerEnabled;
        }
    }

    private void Start()
    {
        SetRookies();
        AddEventHandlers();
        foreach (var slot in soldierSlots)
        {
            Singleton<AssetGPULoader>.Instance.PreLoadObjectsRecursively(slot.transform);
        }
    }

    private void OnDestroy()
    {
        RemoveEventHandlers();
    }

    /// <summary>
    /// Only slots holding a rookie are re-enabled. StopAllCoroutines cancels a pending
    /// WaitAndUpdateUI, so the creation screen does not open after the selection is undone.
    /// </summary>
    public void DeselectAll()
    {
        foreach (SoldierCreationSlotView soldierSlot in soldierSlots)
        {
            if (soldierSlot.Rookie == null)
                continue;

            soldierSlot.IsInteractive = true;
            soldierSlot.Deselect();
        }

        StopAllCoroutines();
    }

    public void StopCamera()
    {
        recruitFieldCameraController.StopMovement();
    }

    private void AddEventHandlers()
    {
        recruitmentField.SoldierCreationSucceeded += RecruitmentField_SoldierCreationSucceeded;
        recruitmentField.NewRookiesArrived += RecruitmentField_NewRookiesArrived;
        soldierSwitcher.MovedForward += SoldierSwitcher_Switched;
        soldierSwitcher.MovedBackward += SoldierSwitcher_Switched;
        army.SoldierDeletedSucceeded += Army_SoldierDeleted;
        foreach (SoldierCreationSlotView slot in soldierSlots)
        {
            slot.Selected += Slot_Selected;
        }
    }

    private void RemoveEventHandlers()
    {
        recruitmentField.SoldierCreationSucceeded -= RecruitmentField_SoldierCreationSucceeded;
        recruitmentField.NewRookiesArrived -= RecruitmentField_NewRookiesArrived;
        army.SoldierDeletedSucceeded -= Army_SoldierDeleted;
    }

    /// <summary>
    /// Requires no more templates than slots. With 5 slots and 3 templates, slots 0–2 are filled,
    /// slots 4 and 3 are cleared, and the switcher gets slots 0–2.
    /// </summary>
    private void SetRookies()
    {
        List<SoldierCreationData> rookieCards = recruitmentField.GetSoldierTemplates();

        var soldierCount = 0;
        foreach (var recruit in rookieCards)
        {
            soldierSlots[soldierCount].SetSoldier(recruit);
            soldierCount++;
        }

        for (int nextSlotNumber = soldierSlots.Count - 1; nextSlotNumber > soldierCount - 1; nextSlotNumber--)
        {
            var slot = soldierSlots[nextSlotNumber];
            slot.Clear();
        }

        // The switcher cycles only through filled slots.
        List<SoldierCreationSlotView> switchedSoldiers = soldierSlots.GetRange(0, rookieCards.Count);
        soldierSwitcher.Initialize(switchedSoldiers);

        SetupCameraController();
    }

    /// <summary>
    /// With no occupied slots the pivots are left untouched. With one slot, both pivots collapse
    /// onto one point, the start pivot projected onto the line, so the camera cannot travel. With
    /// two or more, the pivots are reset and the end pivot moves to the projection of the last
    /// occupied slot's camera pivot, for example index 2 when three slots are filled.
    /// </summary>
    private void SetupCameraController()
    {
        var occupiedSlotCount = GetOccupiedSlots().Count;
        if (occupiedSlotCount > 0)
        {
            IsCameraControllerEnabled = occupiedSlotCount > 1;
            if (occupiedSlotCount < 2)
            {
                var closestPosition = recruitFieldCameraController.StartMovementPivot.Position;
                closestPosition = recruitFieldCameraController.GetClosestPositionOnTheMovementLine(closestPosition, applyClamping: false);

                var slotRotation = recruitFieldCameraController.EndMovementPivot.Rotation;
               
                recruitFieldCameraController.SetupStartPivot(closestPosition, slotRotation);
                recruitFieldCameraController.SetupEndPivot(closestPosition, slotRotation);
            }
            else
            {
                recruitFieldCameraController.ResetStartPivot();
                recruitFieldCameraController.ResetEndPivot();

                var soldierStepsClosestPosition = soldierSlots[occupiedSlotCount - 1].CameraPivot.position;
                soldierStepsClosestPosition = recruitFieldCameraController.GetClosestPositionOnTheMovementLine(soldierStepsClosestPosition, applyClamping: false);

                var slotRotation = recruitFieldCameraController.EndMovementPivot.Rotation;
                recruitFieldCameraController.SetupEndPivot(soldierStepsClosestPosition, slotRotation);
            }
        }
    }

    /// <summary>
    /// Empty slots are skipped, so passing an empty slot selects nothing; any other selected
    /// occupied slot is deselected.
    /// </summary>
    private void SoldierStepForward(SoldierCreationSlotView slotView)
    {
        foreach (SoldierCreationSlotView soldierSlot in soldierSlots)
        {
            if (soldierSlot.Rookie == null)
            {
                continue;
            }

            if (soldierSlot == slotView)
            {
                SelectSlot(soldierSlot);
            }
            else if (soldierSlot.IsSelected)
            {
                soldierSlot.Deselect();
            }
        }
    }

    private void SelectSlot(SoldierCreationSlotView slot)
    {
        slot.Select();
        // Sets the switcher's current object so that CurrentObject.Rookie is this slot's rookie
        // when SlotSelected fires.
        soldierSwitcher.SetCurrentObject(slot);

        recruitFieldCameraController.MoveCameraTo(slot.CameraPivot, TWEEN_TO_SOLDIER_DURATION);

        // On the recruitment field screen the transition is delayed; on any other screen the event
        // fires immediately.
        if (CurrentScreen is RecruitmentFieldMenuScreen)
        {
            StartCoroutine(WaitAndUpdateUI(screenDelay));
        }
        else
        {
            OnSlotSelected(soldierSwitcher.CurrentObject.Rookie);
        }
    }

    /// <summary>
    /// Stops at the first empty slot instead of skipping it, so the count equals the length of the
    /// filled prefix.
    /// </summary>
    private List<SoldierCreationSlotView> GetOccupiedSlots()
    {
        var result = new List<SoldierCreationSlotView>(soldierSlots.Count);
        foreach (SoldierCreationSlotView slot in soldierSlots)
        {
            if (slot.Rookie == null)
            {
                break;
            }

            result.Add(slot);
        }

        return result;
    }

    /// <summary>
    /// Checks the screen again after the delay because it may have changed meanwhile; in that case
    /// the selection is undone and no screen is opened.
    /// </summary>
    private IEnumerator WaitAndUpdateUI(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (CurrentScreen is RecruitmentFieldMenuScreen)
        {
            ScreensController.ShowScreen<SoldierCreationScreen>();
            OnSlotSelected(soldierSwitcher.CurrentObject.Rookie);
        }
        else
        {
            DeselectAll();
        }
    }

    private void OnSlotSelected(SoldierCreationData rookie)
    {
        // Copies the delegate to a local before the null check, so an unsubscribe between the
        // check and the call cannot null it.
        Action<SoldierCreationData> handler = SlotSelected;

        if (handler != null)
        {
            handler(rookie);
        }
    }

    private void RecruitmentField_SoldierCreationSucceeded(Soldier recruitedSoldier)
    {
        SetRookies();
    }

    private void RecruitmentField_NewRookiesArrived()
    {
        // Cancels any pending screen transition before refilling, so it cannot open for a rookie
        // that was just replaced. The camera is re-enabled only when no popup is showing.
        StopAllCoroutines();
        SetRookies();
        if (CurrentScreen is RecruitmentFieldMenuScreen && !PopupManager.IsActiveAtLeastOne)
                recruitFieldCameraController.IsEnabled = true;
    }

    /// <summary>
    /// Taps are ignored unless the recruitment field screen is current and no popup is active.
    /// Otherwise the camera is locked and the occupied slots stay non-interactive until DeselectAll
    /// restores them.
    /// </summary>
    private void Slot_Selected(SoldierCreationSlotView slotView)
    {
        var isRecruitmentFieldScreenOpened = CurrentScreen is RecruitmentFieldMenuScreen;
        if (!isRecruitmentFieldScreenOpened || PopupManager.IsActiveAtLeastOne)
            return;

        recruitFieldCameraController.IsEnabled = false;
        SoldierStepForward(slotView);
        foreach (SoldierCreationSlotView slot in soldierSlots)
        {
            if (slot.Rookie != null)
            {
                slot.IsInteractive = false;
            } 
        }
    }

    /// <summary>
    /// Forward and backward switcher moves both route here.
    /// </summary>
    private void SoldierSwitcher_Switched(SoldierCreationSlotView slot)
    {
        SoldierStepForward(slot);
    }

    private void Army_SoldierDeleted()
    {
        SetRookies();
    }
}

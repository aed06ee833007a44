/*
 * Seats the player's army soldiers in the scene's slots, room by room, and turns slot clicks into
 * events. Awake caches the army and hooks every slot's Selected event. Start, and every army
 * update or recruitment, runs SetupSlots, which empties stale slots and then fills each room. The
 * Headquarters fighting squad is centered in order, while other rooms fill free unlocked slots:
 * first the slot last clicked, then priority slots, then free Explore slots. Clicks count only in
 * the room the camera is anchored on. A status change back to Ready from expedition or production
 * shows a hint before SoldierStatusHasChanged is raised.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// This controller is responsible for "filling" each military room with soldiers.
/// </summary>
public sealed class SoldierSlotsController : Singleton<SoldierSlotsController>
{
    /// <summary>
    /// Moved and rotated onto one of the two pivots below each time the fighting squad is placed.
    /// </summary>
    [Tooltip("Reference to the transform of the HQ soldiers' pivot.")]
    [SerializeField]
    private Transform hqSoldiersPivot;

    [SerializeField]
    [Tooltip("Reference to the transform, representing pivot of HQ soldiers, when it's even number of soldiers in fighting squad.")]
    private Transform hqTroopersPivotIfEvenNumber;

    [Tooltip("Reference to the transform, representing pivot of HQ soldiers, when it's odd number of soldiers in fighting squad.")]
    [SerializeField]
    private Transform hqTroopersPivotIfOddNumber;

    [SerializeField]
    [Tooltip("Array of all soldier slots in the military base.")]
    private List<SoldierSlot> soldierSlots;

    /// <summary>
    ///     Array of slots in military base, which must be occupied first of all, if are unlocked.
    /// </summary>
    [SerializeField]
    [Tooltip("Array of slots in military base, which must be occupied first of all, if are unlocked.")]
    private List<SoldierSlot> prioritySlots;

    /// <summary>
    /// Set in Awake, which Unity runs before OnEnable subscribes to the army's events.
    /// </summary>
    private Army army;
    /// <summary>
    /// The last empty unlocked slot the player clicked. SetupSlotsForRoom fills it first if it is
    /// still free in the room being filled, then clears it.
    /// </summary>
    private SoldierSlot selectedSlot;

    #region IEvents

    /// <summary>
    ///  Occurs when clicking on a busy slot.
    /// </summary>
    public event Action<SoldierSlot> SoldierSelected;

    /// <summary>
    ///  Occurs when clicking on an empty slot.
    /// </summary>
    public event Action<SoldierSlotSelectedEventArgs> SlotSelected;

    /// <summary>
    /// Occurs when soldier changes status.
    /// </summary>
    public event Action<ISoldier> SoldierStatusHasChanged;

    /// <summary>
    /// Raised by UpdateSlots after a refill; the initial setup in Start does not raise it.
    /// </summary>
    public event Action SlotsUpdated;

    #endregion

    #region IController implementation

    protected override void Awake()
    {
        base.Awake();

        var game = GameContext.Game;
        army = game.Player.Army;

        foreach (var slot in soldierSlots)
            slot.Selected += Slot_Selected;
    }

    private void Start()
    {
        // Only Mainscreen slots start out interactive.
        UpdateSlotsInteractivity();
        SetupSlots();
    }

    private void OnEnable()
    {
        army.Updated += Army_Updated;
        army.SoldierRecruited += Army_SoldierRecruited;
        army.SoldierStatusChanged += Army_SoldierStausChanged;
    }

    private void OnDisable()
    {
        army.Updated -= Army_Updated;
        army.SoldierRecruited -= Army_SoldierRecruited;
        army.SoldierStatusChanged -= Army_SoldierStausChanged;
    }

    #endregion

    #region IPublics

    /// <summary>
    /// Returns the first occupied slot holding a soldier with this Id, or null if there is none.
    /// </summary>
    public SoldierSlot GetSlotWithSoldier(int soldierId)
    {
        foreach (var soldierSlot in soldierSlots)
        {
            if (soldierSlot.IsEmpty)
                continue;

            if (soldierSlot.Soldier.Id == soldierId)
                return soldierSlot;
        }

        return null;
    }

    #endregion

    #region ISoldierSlot

    /// <summary>
    /// Makes collection of soldier slots.
    /// </summary>
    /// <param name="condition">Condition to filter required slots. Optional.</param>
    public List<SoldierSlot> GetSlotsInRoom(RoomName roomName, Predicate<SoldierSlot> condition = null)
    {
        var isCondition = condition != null;
        var result = new List<SoldierSlot>();

        foreach (var slot in soldierSlots)
        {
            var coditionComplies = slot.RoomName == roomName;
            // True when no condition is given or when the given one holds.
            var conditionIsMet = isCondition && condition(slot) || !isCondition;

            if (!coditionComplies || !conditionIsMet)
                continue;

            result.Add(slot);
        }

        return result;
    }

    public void UpdateSlots()
    {
        SetupSlots();
        OnSlotsUpdated();
    }

    #endregion
    #region ISetup

    /// <summary>
    /// Rooms are filled in the enum's value order, and overflow into Explore takes whichever slots
    /// are still free at that point, so this order decides which soldiers get Explore slots.
    /// </summary>
    private void SetupSlots()
    {
        ClearSlots();

        var roomNames = (RoomName[]) Enum.GetValues(typeof (RoomName));

        // Setup slots in military base.

        foreach (var roomName in roomNames)
        {
            if (roomName == RoomName.Headquarters)
            {
                SetupSlotsForFightingSquad();
                continue;
            }

            SetupSlotsForRoom(roomName);
        }
    }

    /// <summary>
    ///     Setups the slots in room (barracks, HQ, training camp).
    /// </summary>
    /// <param name="roomName">Name of the room, for which slots are being setup.</param>
    private void SetupSlotsForRoom(RoomName roomName)
    {
        var freeSlotsInRoom = GetSlotsInRoom(roomName,
            slot => slot.IsEmpty && !slot.IsLocked
            );

        var soldiersInRoom = GetSoldiersForRoom(roomName);

        // Returns early when there is nothing left to place or nowhere to place it.
        if (soldiersInRoom.Count == 0 || freeSlotsInRoom.Count == 0)
            return;

        // remove from working lists already placed soldiers in unlocked slots.

        var occupiedSlots = GetSlotsInRoom(roomName, slot => !slot.IsEmpty);

        // Soldiers kept in place by ClearSlots are dropped from both lists, and i-- undoes the
        // step past the removed index. Example: with [A, B] and A already seated, A is removed at
        // i = 0, i becomes -1, and the loop next checks B at index 0.
        for (var i = 0; i < soldiersInRoom.Count; i++)
        {
            var soldier = soldiersInRoom[i];

            for (var j = 0; j < occupiedSlots.Count; j++)
            {
                var slot = occupiedSlots[j];
                var slotSoldierId = slot.Soldier.Id;

                if (slotSoldierId != soldier.Id)
                    continue;

                soldiersInRoom.Remove(soldier);
                occupiedSlots.Remove(slot);
                i--;
                break;
            }
        }

        // setup slots for left soldiers

        if (soldiersInRoom.Count <= 0)
            return;

        var selectedSoldier = soldiersInRoom[0];

        var slotExistingInSelectedRoom = freeSlotsInRoom.Contains(selectedSlot);
        // The selected slot is used only when it is set and is one of this room's free slots.
        var needToPlaceSelectedIntoSelectedRoom = selectedSlot && slotExistingInSelectedRoom;

        if (needToPlaceSelectedIntoSelectedRoom)
        {
            selectedSlot.SetSoldier(selectedSoldier, "RealtimeLight");

            soldiersInRoom.Remove(selectedSoldier);
            freeSlotsInRoom.Remove(selectedSlot);

            // Cleared so that one click places at most one soldier.
            selectedSlot = null;
        }

        foreach (var soldier in soldiersInRoom)
        {
            // Priority slots are preferred. Once the room runs out of free slots, the soldier
            // overflows into a free Explore slot, if one exists.
            var priorityFreeSlot = GetRandomSlot(freeSlotsInRoom, prioritySlots);

            // A null result is taken to mean no free slot is left in this room. The soldier then
            // tries a free, unlocked Explore slot, and stays unplaced if there is none.
            if (priorityFreeSlot == null)
            {
                var crossRoomFreeSlots = GetSlotsInRoom(RoomName.Explore,
                    slot => slot.IsEmpty && !slot.IsLocked
                    );

                var crossRoomSlotForSoldier = GetRandomSlot(crossRoomFreeSlots, prioritySlots);

                if (crossRoomSlotForSoldier == null)
                    continue;

                crossRoomSlotForSoldier.SetSoldier(soldier, "RealtimeLight");
                continue;
            }

            priorityFreeSlot.SetSoldier(soldier, "RealtimeLight");
            // Removed so that later soldiers cannot draw the same slot.
            freeSlotsInRoom.Remove(priorityFreeSlot);
        }
    }

    private void SetupSlotsForFightingSquad()
    {
        // All Headquarters slots count here, locked or not, and ClearSlots has already emptied
        // every Headquarters slot.
        var slots = GetSlotsInRoom(RoomName.Headquarters);
        var squad = GetSoldiersForRoom(RoomName.Headquarters);
        var soldiersCount = squad.Count;

        if (soldiersCount == 0)
            return;

        // The parity of the squad size picks which transform the HQ pivot copies.
        var hqTroopersPivot = soldiersCount % 2 == 0 ? hqTroopersPivotIfEvenNumber : hqTroopersPivotIfOddNumber;

        // Centers the squad among the slots. Example: 5 slots and 3 soldiers start at index (5 -
        // 3) / 2 = 1 and fill indexes 1 to 3; 5 slots and 2 soldiers also start at 1. More
        // soldiers than slots runs past the end of the slot list.
        var positionIndex = (slots.Count - soldiersCount) / 2;

        hqSoldiersPivot.position = hqTroopersPivot.position;
        hqSoldiersPivot.rotation = hqTroopersPivot.rotation;

        // Sorted by FightingSquadIndex so that slot order follows squad order.
        squad.Sort((s1, s2) => s1.FightingSquadIndex.CompareTo(s2.FightingSquadIndex));
        foreach (var soldier in squad)
        {
            var currentSlot = slots[positionIndex];

            currentSlot.SetSoldier(soldier, "RealtimeLight");

            positionIndex++;
        }
    }

    /// <summary>
    ///  Cleanup all (not empty) soldier slots.
    /// </summary>
    private void ClearSlots()
    {
        foreach (var soldierSlot in soldierSlots)
        {
            if (soldierSlot.IsEmpty)
                continue;

            var soldier = soldierSlot.Soldier;
            var currentRoom = soldierSlot.RoomName;
            // True when army.GetSoldier finds the soldier's Id.
            var notFromFightingSquad = army.GetSoldier(soldier.Id) != null;
            var soldierInAnotherRoom = soldier.GetRoom() != currentRoom;

            // A slot is emptied when its soldier has left the army, now belongs to another room,
            // or sits in Headquarters, which is always refilled from scratch. Emptied slots become
            // interactive only on Mainscreen.
            if (!notFromFightingSquad || soldierInAnotherRoom || currentRoom == RoomName.Headquarters)
            {
                soldierSlot.RemoveSoldier();
                soldierSlot.IsInteractive = currentRoom == RoomName.Mainscreen;
            }
        }
    }

    private bool IsCurrentAnchor(RoomName roomName)
    {
        var anchor = MilitaryBaseCameraManager.Instance.CurrentAnchor;

        // Compares the room's anchor id with the camera's current anchor, so clicks count only in
        // the room on screen.
        return roomName.ToAnchorId() == anchor.NavigationInfo.AnchorId;
    }

    /// <summary>
    /// Returns the army soldiers whose GetRoom matches, in army order.
    /// </summary>
    private List<Soldier> GetSoldiersForRoom(RoomName roomName)
    {
        var squad = army.Soldiers;
        var result = new List<Soldier>(squad.Length);

        foreach (var soldier in squad)
        {
            var soldierRoom = soldier.GetRoom();

            if (soldierRoom != roomName)
                continue;

            result.Add(soldier);
        }

        return result;
    }

    private SoldierSlot GetRandomSlot(List<SoldierSlot> slots, List<SoldierSlot> prioritySlots)
    {
        var prioritySlotsBuffer = new List<SoldierSlot>(slots.Count);

        // Filter priority slots from all slots.
        foreach (var slot in slots)
        {
            if (!prioritySlots.Contains(slot))
                continue;

            prioritySlotsBuffer.Add(slot);
        }

        // Picks at random among the given slots that are also priority slots, or among all given
        // slots when none of them is.
        return prioritySlotsBuffer.Count > 0
            ? ArraysCombinatorics.Random(prioritySlotsBuffer)
            : ArraysCombinatorics.Random(slots);
    }

    private void UpdateSlotsInteractivity()
    {
        foreach (var slot in soldierSlots)
            slot.IsInteractive = slot.RoomName == RoomName.Mainscreen;
    }

    #endregion

    #region event's handlers

    private void Army_Updated()
    {
        UpdateSlots();
    }

    private void Army_SoldierRecruited(Soldier soldier)
    {
        UpdateSlots();
    }

    private void Army_SoldierStausChanged(SoldierStatusChangedEventArgs e)
    {
        var soldier = e.Soldier;

        // Both transitions back to Ready, from OnExpedition or from Production, show the same
        // hint; the status event is raised in every case.
        var lumberjackProgramInoperative = e.PreviousStatus == SoldierStatus.OnExpedition && soldier.Status == SoldierStatus.Ready;
        var mechanicBrokeDown = e.PreviousStatus == SoldierStatus.Production && soldier.Status == SoldierStatus.Ready;

        if (lumberjackProgramInoperative || mechanicBrokeDown)
        {
            var hintTemplate = Loc.GetTranslation("Hints", "Hint1");
            var message = string.Format(hintTemplate, soldier.FullName);

            UIHintController.Instance.ShowHint(message, Color.white);
        }

        OnSoldierStatusHasChanged(soldier);
    }

    /// <summary>
    /// Called when slot selected in the room.
    /// </summary>
    private void Slot_Selected(SoldierSlotSelectedEventArgs e)
    {
        var slot = e.Slot;

        // Order matters here: clicks in off-screen rooms are ignored, an occupied slot reports its
        // soldier even if it is locked, and only an empty unlocked slot is remembered and
        // reported.
        if (!IsCurrentAnchor(slot.RoomName))
            return;

        if (!slot.IsEmpty)
        {
            OnSoldierSelected(e.Slot);

            return;
        }

        if (slot.IsLocked)
            return;

        selectedSlot = e.Slot;
        OnSlotSelected(e);
    }

    #endregion

    #region callbacks

    private void OnSlotsUpdated()
    {
        // Copying the delegate to a local keeps a handler removed between the check and the call
        // from causing a null call.
        var handler = SlotsUpdated;
        if (handler != null)
            handler();
    }

    private void OnSlotSelected(SoldierSlotSelectedEventArgs e)
    {
        var handler = SlotSelected;
        if (handler != null)
            handler(e);
    }

    private void OnSoldierSelected(SoldierSlot slot)
    {
        var handler = SoldierSelected;
        if (handler != null)
            handler(slot);
    }

    private void OnSoldierStatusHasChanged(ISoldier soldier)
    {
        var handler = SoldierStatusHasChanged;
        if (handler != null)
            handler(soldier);
    }

    #endregion
}

/*
 * Initialize builds one Room for each RoomName value and fills it with one RoomImprovement per
 * configured improvement of that room, so GetRoom and GetImprovement find nothing before it runs.
 * Rooms and improvements send their upgrades back through UpgradeImprovement, which asks the
 * component and, on success, writes the new level and balance before notifying the room and then
 * RoomUpgraded listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// The player's military base: every room with the improvements the configuration gives it, at the
/// levels the server sent (the initial level for those it did not). Upgrades go to the server; the
/// new level and balance are applied when it answers, and a refusal goes to the operations failure
/// handler.
/// </summary>
public class MilitaryBase
{
    private readonly IMilitaryBaseComponent militaryBaseComponent;
    private readonly IHasResources resources;
    private readonly GameConfigProvider configProvider = new GameConfigProvider();
    private readonly List<Room> rooms = new List<Room>();

    public MilitaryBase(IMilitaryBaseComponent militaryBaseComponent, IHasResources resources)
    {
        this.militaryBaseComponent = militaryBaseComponent;
        this.resources = resources;
    }

    public event Action<RoomUpgradedEventArgs> RoomUpgraded;

    public bool IsInitialized { get; private set; }

    public void Initialize(MilitaryBaseDTO militaryBaseDto)
    {
        // Clearing first lets Initialize run again without doubling the rooms.
        rooms.Clear();

        foreach (RoomName roomName in Enum.GetValues(typeof(RoomName)))
        {
            var room = new Room(this, roomName);
            // A room missing from the DTO gives null here, so each of its improvements takes the
            // configured initial level; with duplicate names the first entry wins.
            var roomDto = militaryBaseDto.Rooms.FirstOrDefault(dto => dto.Name == roomName);

            foreach (var config in configProvider.GetRoomImprovementConfigs(roomName))
            {
                var improvementDto = roomDto == null ? null : roomDto.Improvements.FirstOrDefault(dto => dto.Name == config.Name);
                int level = improvementDto != null ? improvementDto.Level : configProvider.GetImprovementInitialLevel(config.Name);
                room.AddImprovement(new RoomImprovement(room, config, level, configProvider));
            }

            rooms.Add(room);
        }

        IsInitialized = true;
    }

    public Room GetRoom(RoomName roomName)
    {
        return rooms.Find(room => room.Id == roomName);
    }

    public RoomImprovement GetImprovement(RoomImprovementName improvementName)
    {
        // Searches the rooms in enum order and returns the first improvement with the name, or
        // null when none matches.
        return rooms.SelectMany(room => room.Improvements).FirstOrDefault(improvement => improvement.Name == improvementName);
    }

    internal void UpgradeImprovement(RoomImprovement improvement)
    {
        var operation = militaryBaseComponent.UpgradeRoomImprovement(improvement.Name);
        operation.Succeeded += e =>
        {
            // Level and resources are set before either event, so room and base handlers already
            // see the upgraded state.
            improvement.Level = e.Level;
            resources.SetResources(e.Balance, e.SkillPoints);

            var args = new RoomUpgradedEventArgs(improvement.Name);
            improvement.ContainingRoom.OnUpgraded(args);
            OnRoomUpgraded(args);
        };
        operation.Send();
    }

    private void OnRoomUpgraded(RoomUpgradedEventArgs args)
    {
        // The local copy keeps a handler that unsubscribes between the check and the call from
        // leaving a null delegate.
        var handler = RoomUpgraded;
        if (handler != null)
        {
            handler(args);
        }
    }
}

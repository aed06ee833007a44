using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using UnityEngine;

/// <summary>
/// The battle field: maps arena cells to world positions and keeps the soldier views standing on
/// it. A soldier that dies leaves the field but its view stays, so it can be resurrected.
/// </summary>
public class Grid : Singleton<Grid>
{
    private static readonly int ArenaWidth = Dranera.PocketTroopers.Common.Constants.DefaultArenaWidth;

    private static readonly int ArenaDepth = Dranera.PocketTroopers.Common.Constants.DefaultArenaDepth;

    [SerializeField]
    private float cellSize = 1.5f;

    private readonly Dictionary<SoldierIdentity, BattleSoldierView> aliveSoldiers = new Dictionary<SoldierIdentity, BattleSoldierView>();

    private readonly Dictionary<SoldierIdentity, BattleSoldierView> deadSoldiers = new Dictionary<SoldierIdentity, BattleSoldierView>();

    public float CellSize
    {
        get { return cellSize; }
    }

    public IEnumerable<BattleSoldierView> AliveSoldiers
    {
        get { return aliveSoldiers.Values; }
    }

    /// <summary>
    /// Returns null when the soldier is not standing on the field.
    /// </summary>
    public BattleSoldierView GetAliveSoldier(SoldierIdentity soldierIdentity)
    {
        BattleSoldierView soldier;
        aliveSoldiers.TryGetValue(soldierIdentity, out soldier);
        return soldier;
    }

    public BattleSoldierView GetDeadSoldier(SoldierIdentity soldierIdentity)
    {
        BattleSoldierView soldier;
        deadSoldiers.TryGetValue(soldierIdentity, out soldier);
        return soldier;
    }

    /// <summary>
    /// The arena is centred on the grid's transform: x runs from the attackers' side to the
    /// defenders', y across the rows.
    /// </summary>
    public Vector3 GetCellPositionByCoords(Position position)
    {
        float x = (position.X - (ArenaWidth - 1) / 2f) * cellSize;
        float z = (position.Y - (ArenaDepth - 1) / 2f) * cellSize;
        return transform.TransformPoint(new Vector3(x, 0f, z));
    }

    /// <summary>
    /// Puts the view on the field under the grid, standing at its soldier's cell.
    /// </summary>
    public void AddSoldier(BattleSoldierView soldier)
    {
        deadSoldiers.Remove(soldier.Identity);
        aliveSoldiers[soldier.Identity] = soldier;
        soldier.transform.parent = transform;
        soldier.transform.position = GetCellPositionByCoords(soldier.Soldier.Position);
    }

    /// <summary>
    /// Takes a killed soldier off the field; its view stays among the dead.
    /// </summary>
    public void RemoveSoldier(SoldierIdentity soldierIdentity)
    {
        BattleSoldierView soldier = GetAliveSoldier(soldierIdentity);
        if (soldier != null)
        {
            aliveSoldiers.Remove(soldierIdentity);
            deadSoldiers[soldierIdentity] = soldier;
        }
    }

    /// <summary>
    /// Destroys the view of a soldier that no longer takes part in the battle.
    /// </summary>
    public void DestroySoldier(SoldierIdentity soldierIdentity)
    {
        BattleSoldierView soldier = GetAliveSoldier(soldierIdentity) ?? GetDeadSoldier(soldierIdentity);
        aliveSoldiers.Remove(soldierIdentity);
        deadSoldiers.Remove(soldierIdentity);
        if (soldier != null)
        {
            Destroy(soldier.gameObject);
        }
    }
}

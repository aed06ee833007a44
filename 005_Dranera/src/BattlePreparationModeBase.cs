using System;
using UnityEngine;

/// <summary>
/// A mode of the wave preparation: a child of the BattlePreparationModesManager, active while it is
/// the current mode. While active it hears the soldiers the SoldierSelector picks, and after each
/// change of the player's squad it raises StateUpdated, so its tip is read again. Its actions go
/// through the manager's battle preparation.
/// </summary>
public abstract class BattlePreparationModeBase : MonoBehaviour, IBattlePreparationMode
{
    public event Action StateUpdated;

    public abstract BattlePreparationMode Mode { get; }

    public virtual string Tip
    {
        get { return Loc.GetTranslation("Battle", Mode + "Tip"); }
    }

    protected BattleSquadPreparation BattlePreparation
    {
        get { return Singleton<BattlePreparationModesManager>.Instance.BattlePreparation; }
    }

    protected BattleSquad PlayerSquad { get; private set; }

    protected SoldierSelector SoldierSelector
    {
        get { return Singleton<SoldierSelector>.Instance; }
    }

    /// <summary>
    /// A mode wakes when it is first switched on, in the battle's scene.
    /// </summary>
    protected void Awake()
    {
        PlayerSquad = ((BattleLocation)GameContext.Game.CurrentLocation).Battle.PlayerSquad;
    }

    protected virtual void OnEnable()
    {
        SoldierSelector.SoldierSelected += SoldierSelector_SoldierSelected;
        PlayerSquad.ConsumableValueChanged += PlayerSquad_ConsumableValueChanged;
    }

    protected virtual void OnDisable()
    {
        SoldierSelector.SoldierSelected -= SoldierSelector_SoldierSelected;
        PlayerSquad.ConsumableValueChanged -= PlayerSquad_ConsumableValueChanged;
    }

    /// <summary>
    /// A soldier the player tapped on the grid while the mode is on.
    /// </summary>
    protected virtual void SoldierSelector_SoldierSelected(BattleSoldier soldier)
    {
    }

    private void PlayerSquad_ConsumableValueChanged()
    {
        Action handler = StateUpdated;
        if (handler != null)
        {
            handler();
        }
    }
}

/// <summary>
/// The healing mode of the battle preparation: a tap on a hurt soldier of the player's squad heals
/// it to its full health.
/// </summary>
public class HealingMode : BattlePreparationModeBase
{
    public override BattlePreparationMode Mode
    {
        get { return BattlePreparationMode.Healing; }
    }

    protected override void SoldierSelector_SoldierSelected(BattleSoldier soldier)
    {
        if (soldier.Identity.Camp == PlayerSquad.Camp && soldier.Health < soldier.MaxHealth)
        {
            BattlePreparation.HealSoldier(soldier.Identity);
        }
    }
}

using Dranera.PocketTroopers.Common.Simulation;

/// <summary>
/// The air strike mode of the battle preparation: a tap on an enemy aims the strike at it, and a
/// tap on its target again takes the strike back.
/// </summary>
public class AirStrikeMode : BattlePreparationModeBase
{
    public override BattlePreparationMode Mode
    {
        get { return BattlePreparationMode.AirStrike; }
    }

    /// <summary>
    /// Once a target is set, the tip tells how to take the strike back.
    /// </summary>
    public override string Tip
    {
        get { return Loc.GetTranslation("Battle", PlayerSquad.AirStrikeTarget == null ? "AirStrikeTip" : "AirStrikeResetTip"); }
    }

    protected override void SoldierSelector_SoldierSelected(BattleSoldier soldier)
    {
        SoldierIdentity target = PlayerSquad.AirStrikeTarget;
        if (target == null && soldier.Identity.Camp != PlayerSquad.Camp)
        {
            BattlePreparation.SetAirStrike(soldier.Identity);
        }
        else if (soldier.Identity.Equals(target))
        {
            BattlePreparation.ResetAirStrike();
        }
    }
}

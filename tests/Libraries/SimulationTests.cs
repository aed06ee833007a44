/*
 * Tests for the battle simulation library. They build a two-squad battle from the sample config
 * data, run it with a seeded random service, and check the outcome, repeatability and log
 * contents. Other tests cover the debug simulator, config lookups, game rules and an XML round
 * trip of the sample config. All tests share one provider built from the sample config.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.GameMechanics;
using Dranera.PocketTroopers.GameMechanics.Configuration;
using Dranera.PocketTroopers.GameMechanics.Configuration.ActionConfigs;
using Dranera.PocketTroopers.GameMechanics.Debugging;
using Xunit;

public class SimulationTests
{
    /// <summary>
    /// Built once and shared by every test, so tests that change its contents would affect one
    /// another.
    /// </summary>
    private static readonly SimulationConfigProvider Provider = new SimulationConfigProvider(SampleSimulationConfig.Config);

    /// <summary>
    /// Each call returns a new battle, because a simulation writes results such as BattleResult
    /// into the battle it runs.
    /// </summary>
    private static BattleInfo SampleBattle()
    {
        var battle = new BattleInfo();
        battle.PlaceSquad(new SquadInfo("Attacker", Camp.Attacker, 1500, 0), SampleSimulationConfig.AttackerSoldierInfo);
        battle.PlaceSquad(new SquadInfo("Defender", Camp.Defender, 1500, 0), SampleSimulationConfig.DefenderSoldierInfo);
        return battle;
    }

    /// <summary>
    /// Joins the text of each log with newlines, so two runs can be compared as one string, action
    /// by action and in order.
    /// </summary>
    private static string Text(SimulationInfo info)
    {
        return string.Join("\n", info.ActionLogs.Select(log => log.ToString()));
    }

    [Fact]
    public void ABattleEndsWithAWinnerAndTheSameSeedGivesTheSameLog()
    {
        var battle = SampleBattle();
        var info = new Simulation(battle, Provider).Simulate(new DefaultRandomService(42));

        Assert.NotEmpty(info.ActionLogs);
        Assert.Contains(info.ActionLogs, log => log.ActionName == ActionName.StartRound);
        // The attacker's result must be Win or Lost, and the defender's must differ from it.
        Assert.Contains(new[] { BattleResult.Win, BattleResult.Lost }, r => r == battle.AttackerSquad.BattleResult);
        Assert.NotEqual(battle.AttackerSquad.BattleResult, battle.DefenderSquad.BattleResult);
        // Whichever side lost must have no soldier left alive.
        var loser = battle.AttackerSquad.BattleResult == BattleResult.Lost ? battle.AttackerSquad : battle.DefenderSquad;
        Assert.All(loser.Soldiers, soldier => Assert.True(soldier.IsDead));

        // A new battle run with the same seed 42 must produce identical log text, so results
        // depend only on the seed.
        var again = new Simulation(SampleBattle(), Provider).Simulate(new DefaultRandomService(42));
        Assert.Equal(Text(info), Text(again));
    }

    [Fact]
    public void EverySeedRunsTheSampleSoldiersSkillsToAnEnd()
    {
        // Runs seeds 0 to 59 and keeps the distinct attacker results; both Win and Lost must
        // appear across them.
        var outcomes = Enumerable.Range(0, 60)
            .Select(seed => { var b = SampleBattle(); new Simulation(b, Provider).Simulate(new DefaultRandomService(seed)); return b.AttackerSquad.BattleResult; })
            .Distinct().ToList();
        Assert.Contains(BattleResult.Win, outcomes);
        Assert.Contains(BattleResult.Lost, outcomes);
    }

    [Fact]
    public void DebugSimulatorRunsABattleAndCopiesOfTemplateSoldiers()
    {
        var first = DebugSimulator.Simulate(7, SampleBattle(), Provider);
        // Two runs with seed 7 on new battles must give the same log text.
        Assert.Equal(Text(first), Text(DebugSimulator.Simulate(7, SampleBattle(), Provider)));

        // This overload builds the battle from the two template soldiers instead of a given
        // battle.
        var copies = DebugSimulator.Simulate(7, 3, 3, Provider, SampleSimulationConfig.AttackerSoldierInfo[0], SampleSimulationConfig.DefenderSoldierInfo[1]);
        Assert.Equal(3, copies.BattleInfo.AttackerSquad.Soldiers.Count());
        // Every copy in the attacker squad must start at level 1.
        Assert.All(copies.BattleInfo.AttackerSquad.Soldiers, s => Assert.Equal(1, s.StartLevel));
        // At least one squad must end with every soldier dead.
        Assert.Contains(copies.BattleInfo.Squads, squad => squad.Soldiers.All(s => s.IsDead));
    }

    [Fact]
    public void AnUnhurtRegeneratingSoldierAddsNoLog()
    {
        var battle = new BattleInfo();
        var attacker = SampleSimulationConfig.AttackerSoldierInfo[0];
        // The attacker squad gets only its first sample soldier.
        battle.PlaceSquad(new SquadInfo("Attacker", Camp.Attacker, 1500, 0), new[] { attacker });
        battle.PlaceSquad(new SquadInfo("Defender", Camp.Defender, 1500, 0), SampleSimulationConfig.DefenderSoldierInfo);
        var info = new Simulation(battle, Provider).Simulate(new DefaultRandomService(3));
        var regenerations = info.ActionLogs.Where(log => log.ActionName == ActionName.Regeneration).ToList();
        Assert.NotEmpty(regenerations);
        // Each Regeneration log must carry a heal amount above zero, so a regeneration that heals
        // nothing must leave no log.
        Assert.All(regenerations, log => Assert.True(log.Parameters.GetParameter<HealLogItem>(LogKey.HealItem).Amount > 0));
    }

    [Fact]
    public void ConfigLookupFindsByKeyAndBySkillAndThrowsOnAMiss()
    {
        Assert.Equal(ActionName.Move, Provider.GetActionConfiguration(new ActionConfigKey(ActionName.Move, 1)).Name);
        var regeneration = Provider.GetActionConfiguration(SkillName.Regeneration, 3);
        Assert.IsType<RegenerationActionConfig>(regeneration);
        Assert.Equal(3, regeneration.Level);
        // The sample config holds five Regeneration configs.
        Assert.Equal(5, Provider.GetActionsConfiguration(SkillName.Regeneration).Count);
        // Lookups with a level or skill the config does not have throw InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => Provider.GetActionConfiguration(new ActionConfigKey(ActionName.Move, 9)));
        Assert.Throws<InvalidOperationException>(() => Provider.GetActionConfiguration(SkillName.Rage, 1));
        Assert.Throws<InvalidOperationException>(() => Provider.GetActionsConfiguration(SkillName.Rage));
    }

    [Fact]
    public void GameRulesGiveWoundsLostSkillsAndKillRewards()
    {
        var rules = Provider.GetSimulationConfiguration();
        var random = new DefaultRandomService(1);
        // The same arguments with zero in the last two places give no wound, while 10 and 5000
        // give a wound.
        Assert.Equal(WoundName.None, rules.GetFatalWound(10, false, 0, 0, random));
        Assert.NotEqual(WoundName.None, rules.GetFatalWound(10, false, 10, 5000, random));
        Assert.Equal(0, rules.GetLostSkillsCount(0, random));
        Assert.True(rules.GetExperienceKillReward(1, SoldierClass.Doctor) > 0);
        // ThrowsAny also accepts exceptions derived from InvalidOperationException.
        Assert.ThrowsAny<InvalidOperationException>(() => rules.GetExperienceKillReward(0, SoldierClass.Doctor));
    }

    [Fact]
    public void XmlHelperWritesAndReadsASimulationConfig()
    {
        // The serialize and deserialize calls get the same array of extra types.
        var extraTypes = XmlSerializationHelper.GetExtraTypesInAssembly(typeof(ActionConfig))
            .Concat(XmlSerializationHelper.GetExtraTypesInAssembly(typeof(AttackConfig)))
            .Concat(XmlSerializationHelper.GetExtraTypesInAssembly(typeof(SecondEffectConfig))).ToArray();
        var text = new StringWriter();
        // Disposing the writer flushes it, so the text is complete before it is read back.
        using (var writer = XmlWriter.Create(text))
        {
            XmlSerializationHelper.Serialize(SampleSimulationConfig.Config, writer, extraTypes);
        }

        var read = XmlSerializationHelper.Deserialize<SimulationConfig>(XmlReader.Create(new StringReader(text.ToString())), extraTypes);
        Assert.Equal(SampleSimulationConfig.Config.Actions.Count, read.Actions.Count);
        // The Bonus of the first RichActionConfig must match the original's after the round trip.
        var rich = (RichActionConfig)read.Actions.First(a => a is RichActionConfig);
        Assert.Equal(((RichActionConfig)SampleSimulationConfig.Config.Actions.First(a => a is RichActionConfig)).Bonus, rich.Bonus);
        // The BetterMedkit action's nested second effect must be read back as a
        // BurningEffectConfig.
        Assert.IsType<BurningEffectConfig>(((AttackActionConfig)read.Actions.First(a => a.SkillName == SkillName.BetterMedkit)).AttackConfig.SecondEffectConfig);
    }
}

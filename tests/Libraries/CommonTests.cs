/*
 * Checks shared game rules with fixed, seeded inputs: squad placement, the battle action log,
 * seeded random helpers, Elo ratings, money arithmetic, product pricing, configuration lookups,
 * timers, schedules and the enum classification helpers. Config builds a small client
 * configuration whose numbers the lookup and pricing tests trace directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Common.Simulation;
using Dranera.PocketTroopers.Common.Utils;
using Xunit;

public class CommonTests
{
    private static SoldierInfo[] Soldiers(Camp camp, int count)
    {
        // Soldiers get identities 0 to count-1 within the given camp.
        return Enumerable.Range(0, count).Select(i => new SoldierInfo(new SoldierIdentity(i, camp))).ToArray();
    }

    [Fact]
    public void SquadsArePlacedOnOppositeSidesAndASecondSquadOfACampThrows()
    {
        var battle = new BattleInfo();
        battle.PlaceSquad(new SquadInfo("A", Camp.Attacker, 0, 0), Soldiers(Camp.Attacker, 3));
        battle.PlaceSquad(new SquadInfo("D", Camp.Defender, 0, 0), Soldiers(Camp.Defender, 2));

        Assert.All(battle.GetSoldiers(Camp.Attacker), s => Assert.Equal(0, s.StartPosition.X));
        // Attackers start in the first column and defenders in the last, ArenaWidth-1.
        Assert.All(battle.GetSoldiers(Camp.Defender), s => Assert.Equal(battle.ArenaWidth - 1, s.StartPosition.X));
        // Three attackers take three different rows.
        Assert.Equal(3, battle.GetSoldiers(Camp.Attacker).Select(s => s.StartPosition.Y).Distinct().Count());
        Assert.ThrowsAny<Exception>(() => battle.PlaceSquad(new SquadInfo("A2", Camp.Attacker, 0, 0), Soldiers(Camp.Attacker, 1)));
    }

    [Fact]
    public void TwoLinesPlacementStaysInsideAnArenaOfOddDepth()
    {
        var manager = new TwoLinesDispositionManager(10, 5, new DefaultRandomService(1));
        var squad = new SquadInfo("A", Camp.Attacker, 0, 0);
        // Placing the squad in a battle only attaches the soldiers; their positions are cleared
        // next so the manager has to place them from scratch.
        new BattleInfo().PlaceSquad(squad, Soldiers(Camp.Attacker, 5));
        foreach (var soldier in squad.Soldiers)
        {
            soldier.StartPosition = null;
        }

        manager.PlaceSquad(squad);
        // With 5 soldiers and depth 5, every row from 0 to 4 is used exactly once.
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, squad.Soldiers.Select(s => s.StartPosition.Y).OrderBy(y => y));
        Assert.Throws<NotSupportedException>(() => manager.SetSoldierPosition(squad, squad.Soldiers.First()));
    }

    [Fact]
    public void TheBattleLogKeepsParametersAndDropsOnlyTheEmptyLog()
    {
        var info = new SimulationInfo(1, new BattleInfo());
        var damage = new DamageLog(2) { HitsCount = 1 };
        damage.AddItem(new DamageLogItem(new SoldierIdentity(0, Camp.Defender), 30, false) { Effect = DamageItemEffect.Burning });
        var log = new ActionLog(new SoldierIdentity(0, Camp.Attacker), ActionName.WeaponAttack);
        log.Parameters.SetParameter(LogKey.Damage, damage);
        info.AddActionLog(log);
        info.AddActionLog(ActionLog.Empty);

        // The empty log is dropped, so only the weapon attack log remains.
        Assert.Single(info.ActionLogs);
        var read = info.ActionLogs.Single().Parameters.GetParameter<DamageLog>(LogKey.Damage);
        Assert.Equal(30, read.GetItem(new SoldierIdentity(0, Camp.Defender), 0).Amount);
        // Item index 1 is null because the defender was hit only once.
        Assert.Null(read.GetItem(new SoldierIdentity(0, Camp.Defender), 1));
        Assert.ThrowsAny<ArgumentException>(() => info.AddActionLog(null));
    }

    [Fact]
    public void SeededRandomServicesRepeatTheirSequence()
    {
        Func<IRandomService, int[]> draw = r => Enumerable.Range(0, 20).Select(i => r.Range(0, 1000)).ToArray();
        // Seed 5 gives the same 20 draws twice, while seed 6 gives a different run.
        Assert.Equal(draw(new DefaultRandomService(5)), draw(new DefaultRandomService(5)));
        Assert.NotEqual(draw(new DefaultRandomService(5)), draw(new DefaultRandomService(6)));

        var items = Enumerable.Range(0, 10).ToList();
        Assert.Equal(items.Shuffle(new DefaultRandomService(9)), items.Shuffle(new DefaultRandomService(9)));
        // Sorting the shuffled list gives back the original items, so a shuffle only reorders
        // them.
        Assert.Equal(items.OrderBy(i => i), items.Shuffle(new DefaultRandomService(9)).OrderBy(i => i));
        // Only item 3 has a nonzero weight, so it is the only item that can be chosen.
        Assert.Equal(3, items.SelectWeightedRandom(i => i == 3 ? 1 : 0, new DefaultRandomService(2)));
        // Picking 4 items yields 4 distinct values.
        Assert.Equal(4, items.SelectRandom(new DefaultRandomService(1), 4).Distinct().Count());
    }

    [Fact]
    public void EloMovesRatingsByTheExpectedScore()
    {
        // Equal ratings give an expected score of 0.5, so with K=32 a win adds 32*0.5 = 16, a loss
        // takes 16 and a draw changes nothing.
        Assert.Equal(0.5, EloCalculator.GetExpectedScore(1500, 1500), 6);
        Assert.Equal(1516, EloCalculator.GetEloWin(1500, 1500, 32));
        Assert.Equal(1484, EloCalculator.GetEloLose(1500, 1500, 32));
        Assert.Equal(1500, EloCalculator.GetEloDraw(1500, 1500, 32));
        // The lower-rated side beating a stronger one gains more than the 16 of an even match.
        Assert.True(EloCalculator.GetEloWin(1400, 1600, 32) - 1400 > 16);
    }

    [Fact]
    public void MoneyAddsSubtractsAndSaturates()
    {
        // 10+5-1 = 14 real and 100+50-1 = 149 virtual.
        var money = new Money(10, 100) + new Money(5, 50) - new Money(1, 1);
        Assert.Equal(new Money(14, 149), money);
        Assert.True(money.IsEnough(new Money(14, 149)));
        Assert.False(money.IsEnough(new Money(15, 0)));
        // Adding 1 to int.MaxValue real stays at int.MaxValue instead of wrapping.
        Assert.Equal(int.MaxValue, (new Money(int.MaxValue, 0) + new Money(1, 0)).Real);
        Assert.Equal(new Money(3, 3), new[] { new Money(1, 1), new Money(2, 2) }.Sum());
    }

    private static ClientConfig Config()
    {
        var config = new ClientConfig
        {
            GameConfig = new GameConfig { SkillPointsToBuySkill = 7, HealthBaseValue = 100, HealthFactor = 10 },
            ArmyConfig = new ArmyConfig { FightingSquadLimit = 5 },
            BasicPricesConfig = new BasicPricesConfig { DayExpenseGold = 10 }
        };
        // Time from 0 to 3600 seconds is priced 0 to 60, which gives the evolution price checked
        // later.
        config.BasicPricesConfig.TimeGoldConfigs.Add(new TimeToGoldConfig { TimeMin = 0, TimeMax = 3600, PriceMin = 0, PriceMax = 60 });
        config.BasicPricesConfig.CashGoldConfigs.Add(new CashToGoldConfig { RealMoneyMin = 1, RealMoneyMax = 100 });
        config.BasicPricesConfig.SkillPointsGoldConfigs.Add(new SkillPointsToGoldConfig { SkillPointsMin = 0, SkillPointsMax = 100, PriceMin = 0, PriceMax = 10 });
        // Level 2 needs 100 experience, so 99 is still level 1.
        config.SoldierLevelsConfig.Add(new SoldierLevelConfig { Level = 1, ExperienceRequired = 0, MaxTrainingNumber = 1 });
        config.SoldierLevelsConfig.Add(new SoldierLevelConfig { Level = 2, ExperienceRequired = 100, MaxTrainingNumber = 2 });
        config.SoldierGradesConfig.Add(new SoldierGradeConfig { Grade = SoldierGrade.Common, MaxLevel = 10, CanGradeUp = true, GradeUpPriceReal = 5, GradeUpTime = TimeSpan.FromMinutes(30) });
        config.SkillLevelsConfig.Add(new SkillLevelConfig { Level = 1, Grade = SkillGrade.Common, Points = 0 });
        // Common skills reach level 2 at 10 points; level 3 at 30 points is Uncommon.
        config.SkillLevelsConfig.Add(new SkillLevelConfig { Level = 2, Grade = SkillGrade.Common, Points = 10 });
        config.SkillLevelsConfig.Add(new SkillLevelConfig { Level = 3, Grade = SkillGrade.Uncommon, Points = 30 });
        return config;
    }

    [Fact]
    public void ProductContentIsPricedFromTheBasicPrices()
    {
        var provider = new DefaultResourceProductContentProvider(Config().BasicPricesConfig, 1000);
        var cash = new ResourceProduct { ResourceType = ResourceType.Cash, Price = new Money(50, 0) };
        Assert.True(((Money)cash.GetContent(provider)).Virtual > 0);
        Assert.Equal(0, ((Money)cash.GetContent(provider)).Real);
        Assert.IsType<int>(new ResourceProduct { ResourceType = ResourceType.SkillPoints, Price = new Money(5, 0) }.GetContent(provider));
        // Gold has no content rule in this provider and throws.
        Assert.Throws<NotImplementedException>(() => new ResourceProduct { ResourceType = ResourceType.Gold }.GetContent(provider));

        var legacy = new DefaultProductContentProvider(Config().BasicPricesConfig, 1000);
        // The legacy provider, keyed by product type, has to price a Money product the same as the
        // resource-based provider.
        Assert.Equal(cash.GetContent(provider), legacy.GetContent(new ResourceProduct { Type = ProductType.Money, Price = new Money(50, 0) }));
        // Skill points come back as the product's own Data value, 12.
        Assert.Equal(12L, legacy.GetContent(new ResourceProduct { Type = ProductType.SkillPoints, Data = 12L }));
    }

    [Fact]
    public void RuleLookupsReadTheClientConfig()
    {
        var config = Config();
        var soldiers = new SoldierConfigurationBase(config);
        Assert.Equal(7, soldiers.NewSkillPrice);
        Assert.Equal(1, soldiers.GetLevel(99));
        Assert.Equal(2, soldiers.GetLevel(100));
        Assert.Equal(100, soldiers.GetExperience(5));
        Assert.Equal(new Money(5, 0), soldiers.GetGradeUpPrice(SoldierGrade.Common));
        // Only Common has a grade entry, so asking for Epic throws.
        Assert.ThrowsAny<InvalidOperationException>(() => soldiers.GetMaxLevelForGrade(SoldierGrade.Epic));

        var skills = new SkillConfigurationBase(config);
        Assert.Equal(3, skills.MaxLevel);
        // 15 points passes the 10 needed for level 2 but not 30, so the level is 2.
        Assert.Equal(2, skills.GetLevel(SkillGrade.Common, 15));
        Assert.Equal(SkillGrade.Uncommon, skills.GetGrade(3));

        var army = new ArmyConfigurationBase(config);
        Assert.Equal(5, army.FightingSquadLimit);
        Assert.Equal(TimeSpan.FromMinutes(30), army.GetSoldierGradeUpTime(SoldierGrade.Common));
        // 30 minutes is 1800 of the 3600 seconds priced 0 to 60, and the expected price is 30.
        Assert.Equal(new Money(30, 0), army.GetEvolutionCompletePrice(TimeSpan.FromMinutes(30)));
    }

    [Fact]
    public void QuickTimerCountsDownAndAccelerates()
    {
        var timer = new QuickTimer();
        Assert.False(timer.IsStarted);
        timer.Start(TimeSpan.FromHours(1));
        Assert.True(timer.IsStarted);
        Assert.False(timer.IsCompleted);
        Assert.InRange(timer.RemainingTime, TimeSpan.FromMinutes(59), TimeSpan.FromHours(1));
        // Starting a timer that is already running throws.
        Assert.Throws<InvalidOperationException>(() => timer.Start(TimeSpan.FromHours(1)));
        timer.Accelerate(4, TimeSpan.FromHours(1));
        // With 4 as the factor, the one-hour remainder is expected close to a quarter, 15 minutes.
        Assert.InRange(timer.RemainingTime, TimeSpan.FromMinutes(14), TimeSpan.FromMinutes(16));
        // A 5-minute timer started a minute ago is not completed by time alone, yet
        // CreateCompleted marks it completed.
        Assert.True(QuickTimer.CreateCompleted(TimeSpan.FromMinutes(5), DateTime.UtcNow.AddMinutes(-1)).IsCompleted);
    }

    [Fact]
    public void ScheduleFiresOnItsDaysAfterLaunch()
    {
        var now = DateTime.UtcNow;
        var everyDay = new HashSet<DayOfWeek>(Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>());
        // Launched a week ago at midnight and firing every day, the last fire is today at midnight
        // and the next is tomorrow.
        var schedule = new ScheduleData(now.Date.AddDays(-7), TimeSpan.Zero, everyDay);
        Assert.Equal(now.Date, new ScheduleTrigger(schedule).GetPreviousFireTime());
        Assert.Equal(now.Date.AddDays(1), new ScheduleTrigger(schedule).GetNextFireTime());
        Assert.InRange(schedule.GetRemainingTime(TimeSpan.FromDays(1)), TimeSpan.Zero, TimeSpan.FromDays(1));

        // A launch 3 days ahead with no fire days has no previous fire and nothing left to wait in
        // the current period.
        var notYet = new ScheduleData(now.Date.AddDays(3), TimeSpan.Zero, new HashSet<DayOfWeek>());
        Assert.Null(new ScheduleTrigger(notYet).GetPreviousFireTime());
        Assert.Equal(TimeSpan.Zero, notYet.GetRemainingTime(TimeSpan.FromDays(1)));
        Assert.True(notYet.GetNextTimeSchedule() > TimeSpan.FromDays(2));

        var launch = now.Date.AddDays(10);
        var mondays = new ScheduleData(launch, TimeSpan.Zero, new HashSet<DayOfWeek> { DayOfWeek.Monday });
        // The expected time is the first Monday on or after launch; for a Wednesday launch (3),
        // (1-3+7)%7 = 5 days later.
        Assert.Equal(launch.AddDays(((int)DayOfWeek.Monday - (int)launch.DayOfWeek + 7) % 7), new ScheduleTrigger(mondays).GetNextFireTime());
    }

    [Fact]
    public void EnumMarkersSortSkillsAndSoldierClasses()
    {
        Assert.True(SkillUtils.IsWeapon(SkillName.WeaponKnife));
        Assert.True(SkillUtils.IsAbility(SkillName.Rage));
        Assert.DoesNotContain(SkillName.Rage, SkillUtils.GetWeapons());
        Assert.True(SoldierClassUtils.IsPlayerSoldier(SoldierClass.Trooper));
        Assert.True(SoldierClassUtils.IsEnemyBossSoldier(SoldierClass.BossMain));
        Assert.True(SoldierClassUtils.IsLegendarySoldier(SoldierClass.Statham));
        Assert.True(SoldierClassUtils.IsPlayerSoldierGirl(SoldierClass.ScoutGirl));
        // Bride counts as a player soldier girl, while Statham is legendary but not a girl.
        Assert.True(SoldierClassUtils.IsPlayerSoldierGirl(SoldierClass.Bride));
        Assert.False(SoldierClassUtils.IsPlayerSoldierGirl(SoldierClass.Statham));
    }
}

/*
 * Tests that run the client's army models against an in-process server held by a GameSession. Each
 * test signs in, calls a model method that sends a request, and runs the session until a condition
 * on the client's state holds. It then compares both the client and the server's stored player
 * with amounts derived from the server's configuration. SignInWith lets a test edit the stored
 * player before the client loads it: it registers, applies the edit and restarts. The stored
 * player is the server's own object, so reading it after the requests shows what the server kept.
 * The two refusal tests instead run a fixed number of frames and assert that neither side changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.PocketTroopers.Logics;
using Host;
using UnityEngine;
using Xunit;

public class ArmyTests
{
    [Fact]
    public void ASoldierIsLevelledUpGradedUpAndEvolvedForTheConfiguredPrices()
    {
        using (var session = new GameSession())
        {
            // SoldierXP 1000 and Money(100, 0) are set on the server before the client loads them,
            // so every expected amount below starts from these two values.
            var stored = SignInWith(session, player => { player.SoldierXP = 1000; player.Money = new Money(100, 0); });
            var config = new SoldierConfigurationBase(session.Server.Config);
            var resources = session.Game.Player.Resources;
            var army = session.Game.Player.Army;
            // Every later RunUntil condition polls this client-side soldier's Level or Grade, so
            // the same instance must be updated in place by each answer.
            var soldier = army.Soldiers.First();

            // Levels up one request at a time to the Common grade's cap.
            LevelUp(session, army, soldier, config.GetMaxLevelForGrade(SoldierGrade.Common));
            // The expected remainder is 1000 minus GetExperience at the reached level, so the test
            // treats that value as the total spent to reach the level, not the cost of the last
            // step.
            Assert.Equal(1000 - config.GetExperience(soldier.Level), resources.SoldierXP);

            army.InstantlyGradeUpSoldier(soldier.Id);
            session.RunUntil(() => soldier.Grade == SoldierGrade.Uncommon, "the grade-up");
            // Only the Common grade-up price is expected to leave the wallet, e.g. 100 hard units
            // minus that price.
            Assert.Equal(new Money(100, 0) - config.GetGradeUpPrice(SoldierGrade.Common), resources.Money);

            LevelUp(session, army, soldier, config.GetMaxLevelForGrade(SoldierGrade.Uncommon));
            army.StartSoldierEvolution(soldier.Id);
            session.RunUntil(() => army.Evolution != null && army.Evolution.IsActive, "the evolution's start");
            Assert.Equal(soldier.Id, ((SoldierGradeEvolution)army.Evolution).EvolvingSoldierId);
            // The completion price is read before CompleteEvolution because afterwards Evolution
            // is null (asserted below); only its in-game currency part is subtracted.
            var money = resources.Money - army.Evolution.PriceToComplete.InGameCurrency;
            army.CompleteEvolution();
            session.RunUntil(() => soldier.Grade == SoldierGrade.Rare, "the evolution's end");

            // The server's record of the same soldier, matched by id, to check that the client's
            // values were also stored.
            var served = stored.Soldiers.Single(item => item.Id == soldier.Id);
            Assert.Null(army.Evolution);
            Assert.Equal(money, resources.Money);
            // Attack is expected to be recomputed from the class's base parameters for the Rare
            // grade at the current level.
            Assert.Equal(config.GetBaseParameters(soldier.Class, SoldierGrade.Rare, soldier.Level)[BaseParameter.Attack], soldier.Attack);
            // The values sit in two arrays so that one failure shows every mismatch at once.
            Assert.Equal(new object[] { SoldierGrade.Rare, soldier.Level, soldier.Attack, money, 1000 - config.GetExperience(soldier.Level) },
                new object[] { served.Grade, served.Level, served.Attack, stored.Money, stored.SoldierXP });
            Assert.Null(stored.EvolutionTimer);
        }
    }

    [Fact]
    public void SkillsAreMovedMergedSoldLevelledUpAndRepairedBetweenASoldierAndTheArsenal()
    {
        using (var session = new GameSession())
        {
            // The arsenal gets slot 200, holding the same skill as soldier 0's first slot at 100
            // points, and slot 201 with KeenEye at 100 points; soldier 1's slot 0 is marked broken
            // for the repair below.
            var stored = SignInWith(session, player =>
            {
                player.SkillPoints = 1000;
                player.ArsenalSlots.Add(Slot(200, player.Soldiers[0].SkillSlots.First().Entity.Name, 100));
                player.ArsenalSlots.Add(Slot(201, SkillName.KeenEye, 100));
                player.BrokenSkills.Add((player.Soldiers[1].Id, 0));
            });
            var config = new SkillConfigurationBase(session.Server.Config);
            var army = session.Game.Player.Army;
            var soldier = army.GetSoldier(stored.Soldiers[0].Id);
            var skills = new SkillsCollectionsFacade(soldier, army.Arsenal, army);

            // The merge of slot 200 into soldier slot 0 and the move from 0 to 202 are local at
            // first; nothing reaches the server until SynchronizeSkills.
            Assert.Equal(SkillsMergeResultType.Full, skills.Merge(200, 0).Type);
            Assert.Equal(SkillMoveResult.Moved, skills.TryMoveSkill(0, 202));
            skills.SynchronizeSkills();
            // The arsenal's changed flag clearing is the only sign the synchronization answer has
            // arrived.
            session.RunUntil(() => !army.Arsenal.SkillsCollection.IsStateChanged, "the skills' synchronization");

            skills.SellSkillRequest(201);
            session.RunUntil(() => army.Arsenal.SkillsCollection.IsSlotEmpty(201), "the sale");
            army.Arsenal.LevelUpSkillRequest(202);
            // The level-up is awaited through the weight at slot 202 reaching 200, the value the
            // stored slot is checked against below.
            session.RunUntil(() => army.Arsenal.SkillsCollection[202].Skill.Weight == 200, "the level-up");

            var wounded = army.GetSoldier(stored.Soldiers[1].Id);
            var woundedSkills = new SkillsCollectionsFacade(wounded, army.Arsenal, army);
            SkillSlot repaired = null;
            // The repair is awaited through the facade's SkillRepaired event, since the slot
            // itself gives no polled state here.
            woundedSkills.SkillRepaired += slot => repaired = slot;
            woundedSkills.MasterRepairRequest(0);
            session.RunUntil(() => repaired != null, "the repair");

            // Adds the sale price of a Common skill at 100 points and subtracts Common level-up
            // prices at 100 and at 0 points; these are the only changes the paid requests above
            // are expected to make to the starting 1000.
            int skillPoints = 1000 + config.GetSellPrice(SkillGrade.Common, 100) - config.GetLevelUpPrice(SkillGrade.Common, 100) - config.GetLevelUpPrice(SkillGrade.Common, 0);
            Assert.Equal(skillPoints, session.Game.Player.SkillPoints);
            // Slot 0 is empty because its merged skill was moved to arsenal slot 202.
            Assert.True(soldier.SkillsCollection.IsSlotEmpty(0));
            // On the server, soldier 0's first slot must be empty and a single arsenal slot must
            // remain: 202, with 200 points.
            Assert.Equal(new object[] { skillPoints, null, 202, 200 },
                new object[] { stored.SkillPoints, stored.Soldiers[0].SkillSlots.First().Entity, stored.ArsenalSlots.Single().Index, stored.ArsenalSlots.Single().Entity.Value });
            Assert.Empty(stored.BrokenSkills);
        }
    }

    [Fact]
    public void RookiesAreGeneratedAndOneIsRecruitedForItsPrice()
    {
        using (var session = new GameSession())
        {
            // Money(10, 2000) is set before sign-in so that the paid generation and the recruit
            // can both be afforded.
            var stored = SignInWith(session, player => player.Money = new Money(10, 2000));
            var player = session.Game.Player;
            var field = player.RecruitmentField;
            // Copied with ToList so the comparison after generation uses the earlier rookies
            // rather than a live view of the stored collection.
            var oldRookies = stored.Rookies.ToList();
            bool arrived = false;
            field.NewRookiesArrived += () => arrived = true;

            field.GenerateRookies();
            session.RunUntil(() => arrived, "the new rookies");
            // Single requires exactly one Paid entry in the configured generation costs.
            var cost = session.Server.Config.RecruitingFieldConfig.RookiesGenerationCosts.Single(item => item.GenerationType == RookiesGenerationType.Paid).Cost;
            Assert.Equal(new Money(10, 2000) - cost, player.Money);
            // Every generated rookie must be new: none may match an earlier one.
            Assert.Empty(stored.Rookies.Intersect(oldRookies));

            var rookie = field.GetSoldierTemplates().First();
            // The expected money is computed before the recruit, from the template's price.
            var money = player.Money - rookie.Price;
            int count = player.Army.Soldiers.Length;
            field.RecruitTrooper(rookie.Id);
            session.RunUntil(() => player.Army.Soldiers.Length == count + 1, "the recruit");

            // A zero price would let the money checks pass without any payment, so it is ruled
            // out.
            Assert.NotEqual(Money.Zero, rookie.Price);
            Assert.Equal(money, player.Money);
            Assert.Equal(money, stored.Money);
            Assert.Equal(rookie.FullName, player.Army.Soldiers.Last().FullName);
            Assert.Equal(rookie.FullName, stored.Soldiers.Last().FullName);
            // A rookie's template Id is its Index in the stored list, and the recruited one must
            // be gone from it.
            Assert.DoesNotContain(stored.Rookies, item => item.Index == rookie.Id);

            // Two recruits sent before either is answered each take their own rookie off the field.
            stored.Money = new Money(10, 100000);
            // Ids are taken before either request, so both refer to rookies still on the field.
            var both = field.GetSoldierTemplates().Take(2).Select(item => item.Id).ToList();
            field.RecruitTrooper(both[0]);
            field.RecruitTrooper(both[1]);
            // Count + 3 covers the earlier recruit plus these two.
            session.RunUntil(() => player.Army.Soldiers.Length == count + 3, "both recruits");
            Assert.Empty(field.GetSoldierTemplates().Select(item => item.Id).Intersect(both));
        }
    }

    [Fact]
    public void ASoldierIsTrainedAndItsTrainingCompletedForTheConfiguredPrices()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = session.Server.Players.Single();
            var player = session.Game.Player;
            var soldier = player.Army.Soldiers.First();
            // The configured training entry is the one numbered with the soldier's next training
            // number.
            var training = session.Server.Config.TrainingNumbersConfig.Single(item => item.Number == soldier.NextTrainingNumber);
            int attack = soldier.Attack;
            // The training's price is paid in the second component of Money, as PriceVirtual.
            var money = player.Money - new Money(0, training.PriceVirtual);

            soldier.SendTrainingRequest(new Dictionary<BaseParameter, int> { { BaseParameter.Attack, training.TrainingPoints } });
            session.RunUntil(() => soldier.Status == SoldierStatus.Training, "the training's start");
            Assert.Equal(money, player.Money);
            // The completion price is derived from the remaining time read before the request,
            // through the army's evolution completion formula.
            money -= new ArmyConfigurationBase(session.Server.Config).GetEvolutionCompletePrice(soldier.Training.Timer.RemainingTime);
            soldier.SendCompleteTrainingRequest();
            session.RunUntil(() => soldier.Status == SoldierStatus.Ready, "the training's end");

            var served = stored.Soldiers.Single(item => item.Id == soldier.Id);
            // A completed training adds its TrainingPoints to Attack and advances
            // NextTrainingNumber by one.
            Assert.Equal(new object[] { attack + training.TrainingPoints, money, training.Number + 1 },
                new object[] { soldier.Attack, player.Money, soldier.NextTrainingNumber });
            Assert.Equal(new object[] { soldier.Attack, SoldierStatus.Ready, null, money },
                new object[] { served.Attack, served.Status, served.Training, stored.Money });
        }
    }

    [Fact]
    public void ALevelUpWithoutEnoughExperienceIsRefusedWithoutARequest()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = session.Server.Players.Single();
            var soldier = session.Game.Player.Army.Soldiers.First();
            // A freshly signed-in soldier starts at level 1 with no experience and the player has
            // no soldier XP, so the level-up must be refused.
            var popup = BuildLevelUpPopup();
            popup.Setup(soldier.Id);
            popup.Show();

            // Sends the button an OnClick through NGUI's UICamera, as a tap would.
            UICamera.Notify(popup.GetComponentInChildren<UIEventButton>().gameObject, "OnClick", null);
            // Thirty frames give any request the click might send time to go out and be answered.
            EngineLoop.RunFrames(30);

            // Input stays unblocked, which the test takes as the sign that no request was started.
            Assert.False(PersistentGenericSingleton<ProgressHUD>.Instance.IsInputBlocked);
            // Level 1 and zero experience on both sides show that nothing changed.
            Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { soldier.Level, stored.Soldiers[0].Level, stored.Soldiers[0].Experience, stored.SoldierXP });
        }
    }

    [Fact]
    public void SkillsASoldierMayNotHoldAreKeptFromItAndNothingIsSent()
    {
        using (var session = new GameSession())
        {
            var stored = SignInWith(session, player =>
            {
                // KeenEye at 0 points in slot 200 cannot be merged into the soldier's other skill;
                // slot 201 holds the soldier's own skill at 200 points, a merge that needs an
                // evolution.
                player.ArsenalSlots.Add(Slot(200, SkillName.KeenEye, 0));
                player.ArsenalSlots.Add(Slot(201, player.Soldiers[0].SkillSlots.First().Entity.Name, 200));
            });
            var army = session.Game.Player.Army;
            var soldier = army.GetSoldier(stored.Soldiers[0].Id);
            var skills = new SkillsCollectionsFacade(soldier, army.Arsenal, army);
            var weapon = soldier.SkillsCollection[0].Skill;

            // Each of the four calls below must refuse locally and send nothing.
            Assert.Equal(SkillsMergeResultType.Rejected, skills.Merge(200, 0).Type);
            Assert.False(skills.TrySwapSkills(0, 200));
            Assert.Equal(SkillsMergeResultType.EvolutionRequired, skills.Merge(0, 201).Type);
            Assert.False(skills.TrySendBySkillRequest(0));
            // The frames give any stray request time to reach the server before the stored state
            // is checked.
            EngineLoop.RunFrames(30);

            // Assert.Same shows the soldier still holds the original skill object, not a replaced
            // one.
            Assert.Same(weapon, soldier.SkillsCollection[0].Skill);
            Assert.Equal(0, weapon.Weight);
            Assert.False(soldier.SkillsCollection.IsStateChanged);
            Assert.Equal(new[] { 0, 200 }, stored.ArsenalSlots.Select(slot => slot.Entity.Value));
            Assert.Equal(weapon.Name, stored.Soldiers[0].SkillSlots.First().Entity.Name);
        }
    }

    /// <summary>
    /// Registers, changes the server's player as the test needs and signs in again, as when the game starts anew.
    /// </summary>
    private static Server.Player SignInWith(GameSession session, Action<Server.Player> arrange)
    {
        // Registers and enters the base, which creates the single server player that the edit is
        // applied to.
        session.EnterMilitaryBase();
        var stored = session.Server.Players.Single();
        arrange(stored);
        // The restart makes the client load the edited player, as when the game is started again.
        session.Restart();
        // HostPlayer's Step is passed as the condition RunUntil polls until it reports true.
        session.RunUntil(new HostPlayer("unused").Step, "the military base after signing in");
        // The server's own player object is returned, so callers see every later change the server
        // makes to it.
        return stored;
    }

    private static void LevelUp(GameSession session, Army army, Soldier soldier, int level)
    {
        // Does nothing if the soldier is already at or above the level.
        while (soldier.Level < level)
        {
            // The target level is captured before the request, so each wait is for exactly one
            // more level.
            int next = soldier.Level + 1;
            army.LevelUpSoldier(soldier.Id);
            session.RunUntil(() => soldier.Level == next, "level " + next);
        }
    }

    private static SkillSlotDTO Slot(int index, SkillName skill, int points)
    {
        // Every slot is built with the Common grade and the Unlocked state; Value holds the
        // skill's points.
        return new SkillSlotDTO { Index = index, Entity = new SkillData { Name = skill, Grade = SkillGrade.Common, Value = points }, State = SlotState.Unlocked };
    }

    /// <summary>
    /// The level-up popup with its views, built inactive so that its fields are filled before it wakes, as a scene
    /// file's would be.
    /// </summary>
    private static PopupLevelUp BuildLevelUpPopup()
    {
        var root = new GameObject("Popups");
        root.SetActive(false);
        // Each Set names a field of the view it fills, so these strings must match those field
        // names.
        var popup = SceneBuilder.Add<PopupLevelUp>("PopupLevelUp", root.transform);
        popup.gameObject.AddComponent<UIPanel>();
        var stats = SceneBuilder.Add<LevelUpSoldierStatsView>("Stats", popup.transform)
            .Set("classLabel", Label(popup)).Set("gradeLabel", Label(popup)).Set("levelLabel", Label(popup));
        var experience = SceneBuilder.Add<SoldierExperienceView>("Experience", popup.transform)
            .Set("experienceBar", SceneBuilder.Add<UIProgressBar>("Bar", popup.transform)).Set("experienceLabel", Label(popup));
        var price = SceneBuilder.Add<PriceView>("Price", popup.transform)
            .Set("amountLabel", Label(popup)).Set("currencyIcon", SceneBuilder.Add<UISprite>("Icon", popup.transform));
        popup.Set("captionLabel", Label(popup)).Set("soldierStatsView", stats).Set("soldierExperienceView", experience).Set("maxLevelLabel", Label(popup)).Set("levelUpPriceView", price)
            .Set("levelUpButton", SceneBuilder.Add<UIEventButton>("LevelUpButton", popup.transform));
        // Activating the root wakes the popup and its views with every field already filled.
        root.SetActive(true);
        return popup;
    }

    private static UILabel Label(Component parent)
    {
        // Each call adds a new label under the given parent.
        return SceneBuilder.Add<UILabel>("Label", parent.transform);
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Common.Configuration;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.PocketTroopers.Networking.Data.Responses;
using Dranera.Unity.Common.Networking;
using Host;
using Server;
using UnityEngine;
using Xunit;

/// <summary>
/// The military base rooms, the inbox, the leaderboards, the friends and groups and the army name,
/// from the logged-in game against the server stand-in.
/// </summary>
public class BaseTests
{
    [Fact]
    public void UnlockingARoomAndUpgradingAnImprovementPayTheConfiguredCostsAndRaiseTheLevel()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = session.Server.Players.Single();
            // A room is locked while the player has none of its improvements.
            stored.Improvements.Remove(RoomImprovementName.TrainingSpace);
            // Fixing the server-side balance lets every cost below be checked as a difference from
            // start.
            var start = stored.Money = new Money(10, 5000);
            var config = session.Server.Config.MilitaryBaseConfig.GetRoomConfig(RoomName.Gym).GetImprovementConfiguration(RoomImprovementName.TrainingSpace);
            var player = session.Game.Player;

            // Unlocks through the component directly, so the answer's Room and Balance can be
            // checked. The upgrade below instead goes through the client's room model, whose level
            // is then polled.
            var unlocked = Answer(session, Component<IMilitaryBaseComponent>(session).UnlockRoom(RoomName.Gym));
            var improvement = player.MilitaryBase.GetRoom(RoomName.Gym).GetImprovement(RoomImprovementName.TrainingSpace);
            // Read before upgrading: the next level's cost, expected to be the configured cost at
            // level 1, while unlocking charged the level 0 cost.
            var cost = improvement.UpgradeCost;
            improvement.ContainingRoom.UpgradeImprovement(RoomImprovementName.TrainingSpace);
            session.RunUntil(() => improvement.Level == 1, "the upgrade applied");

            Assert.Equal(RoomName.Gym, unlocked.Room);
            Assert.Equal(start - config.GetUpgradeCost(0), unlocked.Balance);
            Assert.Equal(config.GetUpgradeCost(1), cost);
            Assert.Equal(start - config.GetUpgradeCost(0) - cost, player.Money);
            Assert.Equal(player.Money, stored.Money);
            Assert.Equal(1, stored.Improvements[RoomImprovementName.TrainingSpace]);
            // The room's capacity must follow the improvement's level 1 Capacity parameter, cast
            // to int for the comparison.
            Assert.Equal((int)config.GetParameter(1, RoomImprovementParameterName.Capacity), improvement.ContainingRoom.Capacity);
        }
    }

    [Fact]
    public void AnUnlockedRoomAFullyUpgradedImprovementAndAnUpgradeBeyondTheMoneyAreRefused()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = session.Server.Players.Single();
            var component = Component<IMilitaryBaseComponent>(session);

            // The Gym is already open on a fresh player, so unlocking it again must give an API
            // error.
            Refusal(session, component.UnlockRoom(RoomName.Gym));
            // This test treats level 3 as the top Arsenal level, so a further upgrade is refused.
            stored.Improvements[RoomImprovementName.Arsenal] = 3;
            Refusal(session, component.UpgradeRoomImprovement(RoomImprovementName.Arsenal));
            // A balance of Money(0, 999) is expected to fall short of the next TrainingSpace
            // upgrade.
            stored.Money = new Money(0, 999);
            Refusal(session, component.UpgradeRoomImprovement(RoomImprovementName.TrainingSpace));

            // Refusals must leave the stored record untouched: the improvement stays at level 0
            // and the balance is exactly what was set.
            Assert.Equal(0, stored.Improvements[RoomImprovementName.TrainingSpace]);
            Assert.Equal(new Money(0, 999), stored.Money);
        }
    }

    [Fact]
    public void TheInboxListsAFriendsHelpAndCollectingItCreditsItsSkillPoints()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            // The stored player gets VK id 500, and the friend with id 501 lists 500 among its VK
            // friends.
            var stored = Linked(session.Server.Players.Single(), 0, 500);
            var friend = Linked(AddPlayer(session.Server, "Friend"), 100, 501);
            friend.VkFriends.Add(500);
            // The server route is called directly, so the friend's use of the stored player's
            // soldier creates the help notification without the client.
            BaseRoutes.UseFriendSoldier(session.Server, friend, stored, stored.Soldiers[0].Id);
            int reward = session.Server.Config.SocialConfig.FriendsSoldierHelpSkillPointsReward;
            int skillPoints = session.Game.Player.SkillPoints;

            // The root stays inactive while the view and presenter fields are filled, so no script
            // wakes before SetActive(true).
            var root = Root();
            var view = View<InboxView>("Inbox", root.transform);
            // The presenter is wired to the view through its inboxView field, as a scene would
            // wire it.
            var presenter = SceneBuilder.Add<InboxPresenter>("InboxPresenter", root.transform).Set("inboxView", view);
            root.SetActive(true);
            bool ready = false;
            presenter.ReadyToShow += () => ready = true;
            presenter.UpdateContent();
            session.RunUntil(() => ready, "the inbox");
            // The rows start listening to their buttons on the next frame.
            EngineLoop.RunFrames(1);

            var row = view.GetComponentsInChildren<FriendHelpInboxItemView>().Single();
            // The row's prize label shows the configured reward with a plus sign, so a reward of 5
            // reads "+5".
            Assert.Equal("+" + reward, Child<UILabel>(row, "prizeLabel").text);
            bool applied = false;
            row.Applied += item => applied = true;
            // Simulates a click on the row's get button through the UI event system, which sends
            // the collect request.
            UICamera.Notify(Child<UIEventButton>(row, "getButton").gameObject, "OnClick", null);
            session.RunUntil(() => applied, "the reward collected");

            // The collected row hides itself, and the reward lands on both the server record and
            // the client's player.
            Assert.False(row.gameObject.activeSelf);
            Assert.Equal(skillPoints + reward, stored.SkillPoints);
            Assert.Equal(stored.SkillPoints, session.Game.Player.SkillPoints);
        }
    }

    [Fact]
    public void ANotificationPaysOnceAndCollectingAllPaysTheOthers()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            // Two friends, with VK ids 501 and 502, each use the stored player's first soldier,
            // leaving two help notifications with the same reward.
            var stored = Linked(session.Server.Players.Single(), 0, 500);
            foreach (var vkId in new[] { 501, 502 })
            {
                var friend = Linked(AddPlayer(session.Server, "Friend " + vkId), 0, vkId);
                friend.VkFriends.Add(500);
                BaseRoutes.UseFriendSoldier(session.Server, friend, stored, stored.Soldiers[0].Id);
            }

            int reward = session.Server.Config.SocialConfig.FriendsSoldierHelpSkillPointsReward;
            int start = stored.SkillPoints;
            var component = Component<IPlayerComponent>(session);
            // The first friend-help message from the inbox; its NotificationId is what the collect
            // request names.
            var first = Answer(session, component.GetInboxMessages()).Messages.OfType<FriendHelpInboxItemData>().First();

            // The collect answer carries the new skill-point total: start plus one reward.
            Assert.Equal(start + reward, Answer(session, component.CollectInboxNotification(first.NotificationId)).SkillPoints);
            // Collecting the same id again is refused, so a notification pays only once.
            Refusal(session, component.CollectInboxNotification(first.NotificationId));
            // Collecting all pays just the remaining notification, bringing the total to start
            // plus two rewards and emptying the inbox.
            Assert.Equal(start + 2 * reward, Answer(session, component.CollectAllInboxNotifications()).SkillPoints);
            Assert.Empty(Answer(session, component.GetInboxMessages()).Messages);
        }
    }

    [Fact]
    public void TheLeaderboardsAndTheLadderBoardListThePlayersByRatingAndLevel()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase("Me");
            // Me, Bravo and Alpha get ratings 150, 40 and 900 and ladder levels 2, 7 and 4 on
            // ladder L1, so the two boards must order them differently.
            var players = new[] { session.Server.Players.Single(), AddPlayer(session.Server, "Bravo"), AddPlayer(session.Server, "Alpha") };
            int[] ratings = { 150, 40, 900 };
            int[] ladderLevels = { 2, 7, 4 };
            for (int i = 0; i < players.Length; i++)
            {
                players[i].GameRating = ratings[i];
                players[i].LadderProgress.Missions = new List<LadderOpponentDTO> { new LadderOpponentDTO { LadderId = "L1", Level = ladderLevels[i] } };
            }

            var root = Root();
            var leaderboards = View<LeaderboardsPresenter>("Leaderboards", root.transform);
            var ladderBoard = View<LadderBoardPresenter>("LadderBoard", root.transform);
            root.SetActive(true);
            leaderboards.UpdateLeaderboardsContent();
            // Activates the ladder board for L1, the ladder id the players' missions were given.
            ladderBoard.Activate(new LadderOpponent("L1", null, new QuickTimer()));
            var globalGrid = Child<UIGrid>(leaderboards, "globalGrid");
            var ladderGrid = Child<UIGrid>(ladderBoard, "grid");
            // Waits until each grid holds one row per player.
            session.RunUntil(() => globalGrid.transform.childCount == 3 && ladderGrid.transform.childCount == 3, "both boards filled");

            // The global board sorts by rating, highest first: Alpha 900, Me 150, Bravo 40. Row
            // joins each row's position, name and rating labels.
            Assert.Equal(new[] { "1 Alpha 900", "2 Me 150", "3 Bravo 40" }, globalGrid.GetComponentsInChildren<LeaderView>().Select(Row));
            // The ladder board sorts by level instead, Bravo 7, Alpha 4, Me 2, with each row a
            // single label.
            Assert.Equal(new[] { "1. Bravo 7", "2. Alpha 4", "3. Me 2" }, ladderGrid.GetComponentsInChildren<UILabel>().Select(label => label.text));
        }
    }

    [Fact]
    public void FriendsStatsAndASoldiersHelpComeThroughVkAndAGroupPaysOnce()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase("Me");
            var server = session.Server;
            // Four players get VK ids 500 to 503 and ratings 150, 900, 40 and 100. The stranger
            // outranks Bravo but is not an app friend.
            var stored = Linked(server.Players.Single(), 150, 500);
            var friend = Linked(AddPlayer(server, "Alpha"), 900, 501);
            Linked(AddPlayer(server, "Bravo"), 40, 502);
            Linked(AddPlayer(server, "Stranger"), 100, 503);
            // VKSignIn's state is static and outlives the session, so it is set here and restored
            // in finally for the tests that follow.
            VKSignIn.AccessToken = "token";
            VKSignIn.UserId = 500;
            VKSignIn.AppFriends = new List<VKUser> { new VKUser { Id = 501 }, new VKUser { Id = 502 } };
            try
            {
                var storage = session.Game.VkPlayersStatsStorage;
                bool refreshed = false;
                storage.PlayersStatsRefreshed += () => refreshed = true;
                // Logging in through VK leads to the friends' stats being loaded; the handler was
                // attached first so the refresh is caught.
                session.Game.AuthorizationController.VKAuthorizationController.Login();
                session.RunUntil(() => refreshed, "the friends' stats");

                // The stats hold the signed-in player and the two app friends ranked by rating,
                // without the stranger: Alpha 900, Me 150, Bravo 40.
                Assert.Equal(new[] { "1 Alpha 900", "2 Me 150", "3 Bravo 40" }, storage.GetPlayersStats().Select(stats => stats.Position + " " + stats.PlayerName + " " + stats.GameRating));
                bool armyLoaded = false;
                storage.FriendArmyLoadedSucceeded += id => armyLoaded = true;
                // Loads Alpha's army by VK id; TryGetFriendArmy must then find it with the same
                // soldiers by name.
                storage.LoadFriendArmy(501);
                session.RunUntil(() => armyLoaded, "the friend's army");
                FriendSoldiersData army;
                Assert.True(storage.TryGetFriendArmy(501, out army));
                Assert.Equal(friend.Soldiers.Select(soldier => soldier.FullName), army.Soldiers.Select(soldier => soldier.FullName));
            }
            finally
            {
                VKSignIn.AccessToken = null;
                VKSignIn.UserId = 0;
                VKSignIn.AppFriends = new List<VKUser>();
            }

            var social = Component<VkSocialConnectionComponent>(session);
            // Help offers are listed per soldier, so several items can share a friend; Distinct
            // leaves the two app friends' ids.
            var offered = Answer(session, social.GetFriendsSoldiersHelp(new[] { SocialNetworkName.VK })).FriendsSoldiers;
            var help = offered.First(item => item.FriendVkId == "501");
            // Using Alpha's soldier returns it as a friend soldier and gives Alpha a notification
            // naming the consumer's VK id 500 and the configured reward.
            var soldier = Answer(session, social.UseFriendSoldierHelp(help.FriendId, help.FriendSoldier.Id)).Soldier;
            Assert.Equal(new[] { "501", "502" }, offered.Select(item => item.FriendVkId).Distinct());
            Assert.True(soldier.IsFriendSoldier);
            Assert.Equal(help.FriendSoldier.FullName, soldier.FullName);
            var notification = (FriendSoldierHelpNotificationDTO)friend.Notifications.Single();
            Assert.Equal("500", notification.ConsumerVkId);
            Assert.Equal(server.Config.SocialConfig.FriendsSoldierHelpSkillPointsReward, notification.SkillPointsReward);

            var connections = session.Game.Player.SocialConnections;
            var start = session.Game.Player.Money;
            int joined = 0, refused = 0;
            // The counters are attached before either join, so each answer is counted.
            connections.JoinGroup += id => joined++;
            connections.JoinGroupFailed += () => refused++;
            connections.JoinVKGroup("1001");
            session.RunUntil(() => joined == 1, "the group joined");
            // A second join of group 1001 must fail, and both the client and the server must show
            // the group reward paid once.
            connections.JoinVKGroup("1001");
            session.RunUntil(() => refused == 1, "the second join refused");
            Assert.Equal(start + server.Config.SocialConfig.GroupJoinReward, session.Game.Player.Money);
            Assert.Equal(session.Game.Player.Money, stored.Money);
            Assert.False(connections.CanJoinVkGroup("1001"));
        }
    }

    [Fact]
    public void AFriendsHelpIsRefusedWithinItsIntervalAndAStrangerGivesNone()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = Linked(session.Server.Players.Single(), 0, 500);
            var friend = Linked(AddPlayer(session.Server, "Friend"), 0, 501);
            var stranger = Linked(AddPlayer(session.Server, "Stranger"), 0, 502);
            // Here it is the stored player who lists 501 as a VK friend, and 502 is on nobody's
            // list.
            stored.VkFriends.Add(501);
            var social = Component<VkSocialConnectionComponent>(session);

            // The first help from the friend succeeds. A second one, with another soldier of the
            // same friend, falls within the interval and is refused.
            Answer(session, social.UseFriendSoldierHelp(friend.Id, friend.Soldiers[0].Id));
            Refusal(session, social.UseFriendSoldierHelp(friend.Id, friend.Soldiers[1].Id));
            // The stranger's soldier is refused because the stranger is not a friend.
            Refusal(session, social.UseFriendSoldierHelp(stranger.Id, stranger.Soldiers[0].Id));

            // The offer list is empty: the friend is within its interval and the stranger never
            // qualifies.
            Assert.Empty(Answer(session, social.GetFriendsSoldiersHelp(new[] { SocialNetworkName.VK })).FriendsSoldiers);
            Assert.Single(friend.Notifications);
            Assert.Empty(stranger.Notifications);
        }
    }

    [Fact]
    public void ANameTooShortOrTakenIsRefusedAndAGoodOneIsKeptTrimmed()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase("Me");
            var stored = session.Server.Players.Single();
            AddPlayer(session.Server, "Iron Wolves");
            var component = Component<IPlayerComponent>(session);

            // Two letters are too short, and a taken name is refused even in different case.
            Assert.False(Answer(session, component.ValidateName("Ab")).IsValid);
            Assert.False(Answer(session, component.ValidateName("iron wolves")).IsValid);
            // ChangeName refuses what ValidateName rejects and leaves the stored name as it was.
            Refusal(session, component.ChangeName("Ab"));
            Refusal(session, component.ChangeName("Iron Wolves"));
            Assert.Equal("Me", stored.Name);

            // Spaces around the name are trimmed, both in the validation result and in the saved
            // name.
            var valid = Answer(session, component.ValidateName(" Red Foxes "));
            var renamed = Answer(session, component.ChangeName(" Red Foxes "));
            Assert.True(valid.IsValid);
            Assert.Equal("Red Foxes", valid.ResultName);
            Assert.Equal("Red Foxes", renamed.Name);
            Assert.Equal("Red Foxes", stored.Name);
        }
    }

    [Fact]
    public void RenamesAfterTheFreeOnesCostTheConfiguredPriceAndOneThePlayerCannotPayIsRefused()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase("Me");
            var stored = session.Server.Players.Single();
            var prices = session.Server.Config.BasicPricesConfig;
            var component = Component<IPlayerComponent>(session);
            // The balance is one rename price plus Money(1, 0), which the test expects to cover
            // exactly one paid rename.
            var start = stored.Money = prices.PlayerRenamePrice + new Money(1, 0);

            // Runs FreeCount + 1 renames. With 2 free renames, "Name 0" and "Name 1" cost nothing
            // and "Name 2" pays the price.
            for (int i = 0; i <= prices.FreePlayerRenamesCount; i++)
            {
                Answer(session, component.ChangeName("Name " + i));
            }

            // The next rename is refused for lack of money, so only one price was taken and the
            // last successful name stays.
            Refusal(session, component.ChangeName("One More"));
            Assert.Equal(start - prices.PlayerRenamePrice, stored.Money);
            Assert.Equal("Name " + prices.FreePlayerRenamesCount, stored.Name);
        }
    }

    private static string Row(LeaderView view)
    {
        return string.Join(" ", new[] { "positionLabel", "armyNameLabel", "ratingLabel" }.Select(label => Child<UILabel>(view, label).text));
    }

    /// <summary>
    /// Registers a player on the server directly, with the name as both device id and army name.
    /// </summary>
    private static Server.Player AddPlayer(GameServer server, string name)
    {
        return server.Players.Add(PlayerFactory.Create(new RegisterRequestDTO { DeviceId = name, ArmyName = name, Country = "US" }, server.Config, server.Random));
    }

    /// <summary>
    /// Sets a player's rating and VK id, kept as a string in SocialIds, and returns the player for
    /// chaining.
    /// </summary>
    private static Server.Player Linked(Server.Player player, int gameRating, long vkId)
    {
        player.GameRating = gameRating;
        player.SocialIds[SocialConnectionName.Vk] = vkId.ToString();
        return player;
    }

    private static T Component<T>(GameSession session) where T : class
    {
        return session.Game.ComponentContainer.GetComponent<T>();
    }

    /// <summary>
    /// Runs a request and fails the test with the server's error message unless it succeeded.
    /// </summary>
    private static T Answer<T>(GameSession session, IAsyncOperation<T> operation)
    {
        ResponseErrorEventArgs error;
        var answer = Run(session, operation, out error);
        Assert.True(error == null, error == null ? null : error.Message);
        return answer;
    }

    /// <summary>
    /// Runs a request that must fail with an API error, that is, a refusal by the server rather
    /// than a network failure.
    /// </summary>
    private static void Refusal<T>(GameSession session, IAsyncOperation<T> operation)
    {
        ResponseErrorEventArgs error;
        Run(session, operation, out error);
        Assert.NotNull(error);
        Assert.Equal(ResponseErrorType.ApiError, error.ErrorType);
    }

    /// <summary>
    /// Handlers are attached before Send so that a quick answer is caught. RunUntil steps frames
    /// until either handler fires and fails the test at its frame limit. On failure the answer is
    /// default(T).
    /// </summary>
    private static T Run<T>(GameSession session, IAsyncOperation<T> operation, out ResponseErrorEventArgs error)
    {
        T answer = default(T);
        ResponseErrorEventArgs failure = null;
        bool done = false;
        operation.Succeeded += e => { answer = e; done = true; };
        operation.Failed += e => { failure = e; done = true; };
        operation.Send();
        session.RunUntil(() => done, "the server's answer");
        error = failure;
        return answer;
    }

    /// <summary>
    /// An inactive object to build under: its scripts wake when it is activated, after their fields
    /// are filled, as when a scene is loaded.
    /// </summary>
    private static GameObject Root()
    {
        var root = new GameObject("Test");
        root.SetActive(false);
        return root;
    }

    /// <summary>
    /// A view as its prefab holds it: each serialized field of a component kind filled with a child
    /// of that kind (a prefab under an inactive object), the client's own components filled alike.
    /// </summary>
    private static T View<T>(string name, Transform parent) where T : Component
    {
        return (T)View(typeof(T), name, parent);
    }

    private static Component View(Type type, string name, Transform parent)
    {
        // SceneBuilder.Add is generic, so reflection builds Add for a type known only at run time.
        var view = (Component)typeof(SceneBuilder).GetMethod("Add").MakeGenericMethod(type).Invoke(null, new object[] { name, parent });
        // Walks the type and its base classes while they belong to the game's assembly, so engine
        // and library base classes are not filled.
        for (var current = type; current.Assembly == typeof(Game).Assembly; current = current.BaseType)
        {
            foreach (var field in current.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Only serialized fields of a Component type are filled. Each gets a new object
                // named after the field, which this method fills in turn.
                if (field.IsDefined(typeof(SerializeField), false) && typeof(Component).IsAssignableFrom(field.FieldType))
                {
                    // Prefab fields go under their own inactive root, so that object is never
                    // active nor a child of the view; other fields become children of the view.
                    var holder = field.Name.EndsWith("Prefab") ? Root().transform : view.transform;
                    // The field may be private, so it is set through EngineLoop.SetField.
                    EngineLoop.SetField(view, field.Name, View(field.FieldType, field.Name, holder));
                }
            }
        }

        return view;
    }

    private static T Child<T>(Component parent, string name) where T : Component
    {
        // Searches inactive objects too. First throws when no child of that type has the name.
        return parent.GetComponentsInChildren<T>(true).First(item => item.name == name);
    }
}

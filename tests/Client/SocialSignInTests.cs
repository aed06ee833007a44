/*
 * Tests of signing in and linking social accounts against an in-process server: VK registration
 * and automatic VK sign-in, switching to the VK player's army, and connecting VK, Facebook, Game
 * Center and Google Play for the configured reward. They also cover refusal when an account
 * belongs to another army, and relinking. The constructor sets the static VK sign-in token and
 * user id that the tests rely on, and Dispose clears them and the Facebook token. Tests drive the
 * UI by finding views and tapping buttons through UICamera.Notify, running frames until scenes or
 * popups appear. Links are set up by editing the server's stored players directly.
 */
using System;
using System.Linq;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.PocketTroopers.Networking.Rest;
using Dranera.Unity.Common.Networking;
using Host;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

/// <summary>
/// xUnit makes a new instance for each test, so the constructor and Dispose run around every test.
/// </summary>
public class SocialSignInTests : IDisposable
{
    /// <summary>
    /// The client holds this VK id as a long, and the server stores it as a string.
    /// </summary>
    private const long VkUserId = 7001;

    public SocialSignInTests()
    {
        VKSignIn.AccessToken = "vk-token";
        VKSignIn.UserId = VkUserId;
    }

    public void Dispose()
    {
        // Static sign-in data is reset so that it does not reach tests that run later.
        VKSignIn.AccessToken = null;
        VKSignIn.UserId = 0;
        SocialSignIn.Facebook.AccessToken = null;
    }

    [Fact]
    public void ANewVkPlayerIsRegisteredWithTheArmyLinkedToTheVkAccount()
    {
        using (var session = new GameSession())
        {
            RegisterByVk(session, "Red Hawks");

            var made = session.Server.Players.Single();
            var player = session.Game.Player;
            Assert.Equal("Red Hawks", made.Name);
            // The server keys the link by network and stores the id as a string, while the client
            // keeps it as a long.
            Assert.Equal(VkUserId.ToString(), made.SocialIds[SocialConnectionName.Vk]);
            Assert.Equal(made.Id, player.Id);
            Assert.Equal(VkUserId, player.SocialConnections.VkPlayerId);
            Assert.Equal(made.Money, player.Money);
        }
    }

    [Fact]
    public void AVkLinkedPlayerIsSignedInByVkWhenTheAppStartsWithAVkSession()
    {
        using (var session = new GameSession())
        {
            RegisterByVk(session, "Red Hawks");
            var linked = session.Server.Players.Single();
            // Changing the stored device id means the restarted app can find the player only
            // through VK.
            linked.DeviceId = "another phone";

            session.Restart();
            session.RunUntil(InMilitaryBase, "the military base without a tap");

            // Still only one player exists, so the restart signed in without registering again.
            Assert.Single(session.Server.Players);
            Assert.Equal(linked.Id, session.Game.Player.Id);
            Assert.Equal(linked.AuthToken, AuthorizationContext.AuthToken);
            Assert.Equal(VkUserId, session.Game.Player.SocialConnections.VkPlayerId);
        }
    }

    [Fact]
    public void VkIsConnectedToTheSignedInPlayerForTheConnectReward()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = session.Server.Players.Single();
            var player = session.Game.Player;
            var moneyBefore = player.Money;
            var connected = false;
            session.Game.AuthorizationController.VkConnectSuccessful += () => connected = true;

            session.Game.AuthorizationController.ConnectToVk();
            session.RunUntil(() => connected, "the VK connect");

            Assert.Equal(VkUserId.ToString(), stored.SocialIds[SocialConnectionName.Vk]);
            Assert.Equal(VkUserId, player.SocialConnections.VkPlayerId);
            // Connecting adds the configured ConnectReward, and the client's money must match the
            // server's.
            Assert.Equal(moneyBefore + session.Server.Config.SocialConfig.ConnectReward, player.Money);
            Assert.Equal(stored.Money, player.Money);
        }
    }

    [Fact]
    public void AVkConnectOfAPlayerLinkedToAnotherVkAccountIsRefusedNamingTheArmy()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase("Iron Wolves");
            var stored = session.Server.Players.Single();
            // The stored player is already linked to VK id "7002", which differs from the
            // signed-in VK user 7001.
            stored.SocialIds[SocialConnectionName.Vk] = "7002";
            ResponseErrorEventArgs<LoginResponseErrorData> refused = null;
            session.Game.Player.ConnectFailed += e => refused = e;

            session.Game.AuthorizationController.ConnectToVk();
            session.RunUntil(() => refused != null, "the refused VK connect");

            Assert.Equal(AuthorizationFailureReason.PlayerConnectedToAnotherVk, refused.ApiFailureReason.FailureReason);
            Assert.Equal("Iron Wolves", refused.ApiFailureReason.DeviceArmyName);
            Assert.Equal("7002", stored.SocialIds[SocialConnectionName.Vk]);
            // The refused connect must leave the server link and the client's VK connection
            // unchanged.
            Assert.False(session.Game.Player.SocialConnections.HasVKConnection);
        }
    }

    [Fact]
    public void AVkSignInOnADeviceWithAnotherPlayersArmyAsksToSwitchAndOnYesSignsInAsTheVkPlayer()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase("Iron Wolves");
            var server = session.Server;
            // A second player on another device is created through the server's PlayerFactory and
            // linked to the VK user, while this device's army is Iron Wolves.
            var vkPlayer = server.Players.Add(Server.PlayerFactory.Create(new RegisterRequestDTO { DeviceId = "another phone", ArmyName = "Red Hawks" }, server.Config, server.Random));
            vkPlayer.SocialIds[SocialConnectionName.Vk] = VkUserId.ToString();

            session.Restart();
            var loginView = WaitForActive<VKLoginView>(session);
            // The login view shows the reward as "+" followed by the reward's real part.
            Assert.Equal("+" + server.Config.SocialConfig.ConnectReward.Real, Child(loginView, "PrizeLabel").GetComponent<UILabel>().text);
            Tap(loginView, "LoginButton");
            // Logging in with VK while the device has another army asks whether to switch, naming
            // the VK player's army.
            session.RunUntil(PopupManager.IsActive<PopupConfirm>, "the switch question");
            Assert.Contains("Red Hawks", Child(PopupManager.GetInstance<PopupConfirm>(), "textLabel").GetComponent<UILabel>().text);
            Tap(PopupManager.GetInstance<PopupConfirm>(), "YesButton");
            session.RunUntil(InMilitaryBase, "the military base");

            Assert.Equal(vkPlayer.Id, session.Game.Player.Id);
            Assert.Equal(vkPlayer.AuthToken, AuthorizationContext.AuthToken);
        }
    }

    [Fact]
    public void TheSelectionPopupListsTheNetworksAndTheOneTappedIsLinkedForTheConnectReward()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = session.Server.Players.Single();
            var moneyBefore = stored.Money;
            // Facebook sign-in data is set statically before the popup is used.
            SocialSignIn.Facebook.UserId = "fb-1";
            SocialSignIn.Facebook.AccessToken = "fb-token";
            bool? connected = null;

            var buttons = ShowSelection(result => connected = result);
            // With nothing linked, all four networks are listed in this order, so index 1 is
            // Facebook.
            Assert.Equal(new[] { "VK", "Facebook", "GameCenter", "GooglePlay" }, buttons.Select(button => button.GetComponentInChildren<UILabel>().text));
            UICamera.Notify(buttons[1].gameObject, "OnClick", null);
            session.RunUntil(() => connected != null, "the Facebook connect");

            Assert.True(connected.Value);
            Assert.Equal("fb-1", stored.SocialIds[SocialConnectionName.Facebook]);
            Assert.Equal(moneyBefore + session.Server.Config.SocialConfig.ConnectReward, session.Game.Player.Money);
            Assert.Equal(stored.Money, session.Game.Player.Money);
            Assert.True(session.Game.Player.SocialConnections.HasConnectedSocialNetworks);
        }
    }

    [Fact]
    public void TheServersLinksReachTheSocialConnectionsAfterARestartAndOnlyTheUnlinkedNetworkIsOffered()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase("Granite Bears");
            var stored = session.Server.Players.Single();
            // The links are set only on the server, so they reach the client through the restart's
            // sign-in.
            stored.SocialIds[SocialConnectionName.Facebook] = "fb-7";
            stored.SocialIds[SocialConnectionName.GameCenter] = "gc-7";
            stored.SocialIds[SocialConnectionName.Google] = "gp-7";

            session.Restart();
            session.RunUntil(new HostPlayer("unused").Step, "the military base after the restart");

            // Only the networks the server linked exist on the client, in the connection list's
            // order.
            Assert.Equal(new[] { SocialNetworkName.Facebook, SocialNetworkName.GameCenter, SocialNetworkName.GooglePlay }, session.Game.Player.SocialConnections.Where(connection => connection.IsExists).Select(connection => connection.Name));
            var buttons = ShowSelection(result => { });
            // The popup offers only the network that is still unlinked.
            Assert.Equal(new[] { "VK" }, buttons.Select(button => button.GetComponentInChildren<UILabel>().text));
        }
    }

    [Fact]
    public void AVkLinkMadeDuringARunReachesBothTheVkConnectionAndThePlayersVkLink()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var connected = false;
            session.Game.AuthorizationController.VkConnectSuccessful += () => connected = true;
            session.Game.AuthorizationController.ConnectToVk();
            session.RunUntil(() => connected, "the VK login view's connect");

            // After the VK connect, VK is no longer offered.
            var buttons = ShowSelection(result => { });
            Assert.Equal(new[] { "Facebook", "GameCenter", "GooglePlay" }, buttons.Select(button => button.GetComponentInChildren<UILabel>().text));
        }

        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            bool? connected = null;
            // This session connects VK through the popup's first button instead of the
            // authorization controller.
            var buttons = ShowSelection(result => connected = result);
            UICamera.Notify(buttons[0].gameObject, "OnClick", null);
            session.RunUntil(() => connected != null, "the popup's VK connect");

            var connections = session.Game.Player.SocialConnections;
            Assert.True(connected.Value);
            Assert.True(connections.HasVKConnection);
            Assert.Equal(VkUserId, connections.VkPlayerId);
            // After the popup connect, the VK connection holds the VK user id and can join group
            // "1001".
            Assert.True(connections.CanJoinVkGroup("1001"));
        }
    }

    [Fact]
    public void FacebookGameCenterAndGooglePlayAccountsAreConnectedAndAnotherPlayersOneIsRelinked()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = session.Server.Players.Single();
            // The other player is added directly to the server's store.
            var other = session.Server.Players.Add(new Server.Player { Name = "Other Army" });
            var components = session.Game.ComponentContainer;
            var networks = new[]
            {
                Tuple.Create<IAuthorizationComponent, SocialConnectionName>(components.GetComponent<FacebookAuthorizationComponent>(), SocialConnectionName.Facebook),
                Tuple.Create<IAuthorizationComponent, SocialConnectionName>(components.GetComponent<GameCenterAuthorizationComponent>(), SocialConnectionName.GameCenter),
                Tuple.Create<IAuthorizationComponent, SocialConnectionName>(components.GetComponent<GooglePlayAuthorizationComponent>(), SocialConnectionName.Google)
            };

            foreach (var network in networks)
            {
                var component = network.Item1;
                var name = network.Item2;
                var moneyBefore = stored.Money;
                // Before each round, the other player holds name + "-other" for this network, for
                // example "Facebook-other".
                other.SocialIds[name] = name + "-other";

                // A success casts to the connect args. A failure answer would make the cast throw.
                var connected = (SocialNetworkConnectEventArgs)Send(session, component.ConnectToSocialNetwork(Connection(name + "-own")));
                Assert.Equal(name + "-own", connected.InternalId);
                Assert.Equal(moneyBefore + session.Server.Config.SocialConfig.ConnectReward, connected.Balance);

                // Connecting an id that another player holds is refused for switch or relink,
                // naming that army.
                var refused = (ResponseErrorEventArgs<SocialConnectResponseError>)Send(session, component.ConnectToSocialNetwork(Connection(name + "-other")));
                Assert.Equal(ApiErrorCode.SocialAccountSwitchOrRelink, refused.ApiFailureReason.Code);
                Assert.Equal("Other Army", refused.ApiFailureReason.SocialAccountArmyName);

                // Relinking moves the id from the other player to the stored player.
                var relinked = (SocialNetworkConnectEventArgs)Send(session, component.RelinkSocialNetworkAccount(Connection(name + "-other")));
                Assert.Equal(name + "-other", relinked.InternalId);
                Assert.Equal(name + "-other", stored.SocialIds[name]);
                Assert.False(other.SocialIds.ContainsKey(name));
            }

            // Each network was relinked once, so the count equals the number of networks.
            Assert.Equal(networks.Length, stored.RelinksCount);
        }
    }

    /// <summary>
    /// The start screen's VK login for a VK account no army is linked to, then the registration
    /// of the army, until the military base.
    /// </summary>
    private static void RegisterByVk(GameSession session, string armyName)
    {
        // Boot is used instead of EnterMilitaryBase so that the start screen, with its VK login,
        // is shown.
        session.Boot();
        var loginView = WaitForActive<VKLoginView>(session);
        Tap(loginView, "LoginButton");

        var registration = WaitForActive<AuthorizationView>(session);
        // The army name is typed into the registration view's input before the register button is
        // tapped.
        Child(registration, "ArmyName").GetComponent<UIInput>().value = armyName;
        Tap(registration, "RegisterButton");
        session.RunUntil(InMilitaryBase, "the military base");
    }

    private static bool InMilitaryBase()
    {
        // Both the military base scene must be loaded and the player must be logged in.
        return SceneLoadingController.Instance.LoadedScene == Scene.MilitaryBase && GameContext.Game.Player.IsLoggedIn;
    }

    private static SocialConnectData Connection(string socialId)
    {
        // The access token is derived from the id, for example "a" gives "a-token".
        return new SocialConnectData { SocialId = socialId, AccessToken = socialId + "-token" };
    }

    /// <summary>
    /// Sends the operation and runs frames until it answers: the succeeded args or the failure.
    /// </summary>
    private static object Send(GameSession session, IAsyncOperation<SocialNetworkConnectEventArgs> operation)
    {
        // The answer stays null until either event fires. Callers cast it to the success args or
        // the error args.
        object answer = null;
        operation.Succeeded += e => answer = e;
        operation.Failed += e => answer = e;
        operation.Send();
        session.RunUntil(() => answer != null, "the answer");
        return answer;
    }

    /// <summary>
    /// Shows the popup of the networks not connected yet and returns its buttons, in their order.
    /// </summary>
    private static UIEventButton[] ShowSelection(Action<bool> onConnectionFinished)
    {
        PopupManager.ShowNotConnectedSocialNetworksSelection(onConnectionFinished);
        // The buttons are read from the popup's "Networks" child, in hierarchy order.
        return Child(PopupManager.GetInstance<PopupSocialNetworksSelection>(), "Networks").GetComponentsInChildren<UIEventButton>();
    }

    /// <summary>
    /// A view's scripts start on the frame after it shows, so it is returned a few frames later.
    /// </summary>
    private static T WaitForActive<T>(GameSession session) where T : Component
    {
        // Waits until an object of the type exists and is active in the hierarchy, then runs two
        // more frames.
        session.RunUntil(() => Object.FindObjectOfType(typeof(T)) != null && ((T)Object.FindObjectOfType(typeof(T))).gameObject.activeInHierarchy, typeof(T).Name);
        EngineLoop.RunFrames(2);
        return (T)Object.FindObjectOfType(typeof(T));
    }

    private static GameObject Child(Component parent, string name)
    {
        // Only active children are searched, and the name must match exactly one of them, or
        // Single throws.
        return parent.GetComponentsInChildren<Transform>().Single(child => child.gameObject.name == name).gameObject;
    }

    private static void Tap(Component parent, string buttonName)
    {
        // The tap is simulated by sending OnClick to the named child.
        UICamera.Notify(Child(parent, buttonName), "OnClick", null);
    }
}

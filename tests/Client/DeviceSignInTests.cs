using System.Linq;
using Dranera.PocketTroopers.Common;
using Host;
using UnityEngine;
using Xunit;

public class DeviceSignInTests
{
    [Fact]
    public void ANewDeviceIsRegisteredAndSignedInWithTheProfileTheServerMade()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase("Iron Wolves");

            var made = session.Server.Players.Single();
            var player = session.Game.Player;
            Assert.Equal("Iron Wolves", made.Name);
            Assert.Equal(made.Id, player.Id);
            Assert.Equal("Iron Wolves", player.Name);
            Assert.Equal(made.Money, player.Money);
            Assert.Equal(made.Soldiers.Count, player.Army.Soldiers.Length);
            Assert.Equal(made.AuthToken, AuthorizationContext.AuthToken);
        }
    }

    [Fact]
    public void AKnownDeviceSignsInWithTheMoneyAndArmyOfTheServersAnswer()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = session.Server.Players.Single();
            // These changes are made only on the server, so after the restart the client must show
            // them from the server's answer.
            stored.Money = new Money(77, 1234);
            stored.Soldiers.RemoveAt(0);

            session.Restart();
            // The army name goes unused, because a known device does not register, as
            // Assert.Single below confirms.
            session.RunUntil(new HostPlayer("unused").Step, "the military base after signing in");

            Assert.Single(session.Server.Players);
            Assert.Equal(new Money(77, 1234), session.Game.Player.Money);
            Assert.Equal(stored.Soldiers.Select(s => s.Id).OrderBy(id => id), session.Game.Player.Army.Soldiers.Select(s => s.Id).OrderBy(id => id));
        }
    }

    [Fact]
    public void ADeviceSignInRecordsTheLaunchReasonAndTheNextLoginSendsTheDevicesPushId()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            session.Restart();
            session.RunUntil(new HostPlayer("unused").Step, "the military base after signing in");
            Assert.Equal("Direct", PersistentGenericSingleton<LaunchReasonTracker>.Instance.LaunchReason);

            var loggedIn = false;
            session.Game.AuthorizationController.LoginSucceeded += e => loggedIn = true;
            // Forces another login, whose request must carry the device's push id to the stored
            // player.
            session.Game.RefreshState();
            session.RunUntil(() => loggedIn, "the next login");

            Assert.NotEmpty(PushNotifications.HardwareId);
            Assert.Equal(PushNotifications.HardwareId, session.Server.Players.Single().PushWooshHardwareId);
        }
    }

    [Fact]
    public void AnEmptyArmyNameIsRefusedWithoutARequest()
    {
        using (var session = new GameSession())
        {
            session.Boot();
            var player = new HostPlayer(string.Empty);
            // Steps the host player, typing an empty army name, until the registration view
            // exists. The later step and frames give the submit and the warning time to happen.
            session.RunUntil(() => { player.Step(); return Object.FindObjectOfType(typeof(AuthorizationView)) != null; }, "the registration scene");
            EngineLoop.RunFrames(10);
            player.Step();
            EngineLoop.RunFrames(10);

            // No player exists on the server, so the empty name was refused before any request was
            // made.
            Assert.Empty(session.Server.Players);
            var warning = ((AuthorizationView)Object.FindObjectOfType(typeof(AuthorizationView))).GetComponentsInChildren<UILabel>().Single();
            Assert.True(warning.gameObject.activeSelf);
            Assert.Equal("NAME YOUR ARMY", warning.text);
        }
    }
}

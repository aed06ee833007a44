using System;
using System.Linq;
using Dranera.PocketTroopers.Networking.Rest;
using Host;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class ConnectionFailureTests
{
    [Fact]
    public void ASignInSentWhileTheServerIsDownIsSentAgainAfterTheRetry()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = session.Server.Players.Single();
            session.Server.Stop();

            session.Restart();
            var player = new HostPlayer("unused");
            session.RunUntil(() => { player.Step(); return Notification().IsActive; }, "the no-connection notice");
            var tokenBefore = stored.AuthToken;

            session.Server.Start();
            UICamera.Notify(Notification().GetComponentsInChildren<UIEventButton>().Single().gameObject, "OnClick", null);
            session.RunUntil(player.Step, "the military base after the retry");

            Assert.False(Notification().IsActive);
            Assert.NotEqual(tokenBefore, stored.AuthToken);
            Assert.Equal(stored.AuthToken, AuthorizationContext.AuthToken);
            Assert.Equal(stored.Id, session.Game.Player.Id);
        }
    }

    [Fact]
    public void ARequestRefusedForAnUnknownTokenSignsThePlayerInAgain()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = session.Server.Players.Single();
            var oldToken = stored.AuthToken;
            stored.AuthToken = Guid.NewGuid().ToString("N");
            var signedIn = false;
            session.Game.ProfileUpdated += () => signedIn = true;

            session.Game.ComponentContainer.GetComponent<FacebookAuthorizationComponent>()
                .ConnectToSocialNetwork(new SocialConnectData { SocialId = "fb-1", AccessToken = "fb-token" })
                .Send();
            session.RunUntil(() => signedIn, "signing in again");

            Assert.NotEqual(oldToken, AuthorizationContext.AuthToken);
            Assert.Equal(stored.AuthToken, AuthorizationContext.AuthToken);
        }
    }

    [Fact]
    public void AClientOlderThanTheServerTakesShowsTheUpdateNoticeInsteadOfSigningIn()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = session.Server.Players.Single();
            var token = stored.AuthToken;
            session.Server.MinClientVersion = new Version(2, 0);

            session.Restart();
            var player = new HostPlayer("unused");
            session.RunUntil(() => { player.Step(); return Notification().IsActive; }, "the update notice");

            Assert.Contains(Notification().GetComponentsInChildren<UILabel>(), label => label.text == "A new version of the game is available.");
            Assert.Equal(token, stored.AuthToken);
        }
    }

    private static PopupCustomNotification Notification()
    {
        return (PopupCustomNotification)Object.FindObjectOfType(typeof(PopupCustomNotification));
    }
}

/*
 * Drives the booted game through network failures against the loopback server: a sign-in while the
 * server is down, a token the server no longer knows, a client below the server's minimum version,
 * and purchases the server refuses. Each test enters the military base first, so a stored player
 * and an authorized client exist, then breaks one thing on the server side and steps frames until
 * the expected notice or sign-in shows. The helpers at the bottom find the single custom
 * notification popup and click its buttons by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Common;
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
            // player.Step runs each frame so the host keeps driving its screens while the loop
            // waits for the no-connection notice to open.
            session.RunUntil(() => { player.Step(); return Notification().IsActive; }, "the no-connection notice");
            // The token is read after the failed attempt, so a different token after the retry
            // shows that a new sign-in reached the server.
            var tokenBefore = stored.AuthToken;

            session.Server.Start();
            Tap("OkButton");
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
            // A fresh random token replaces the stored one, so the client's token is no longer
            // known to the server.
            stored.AuthToken = Guid.NewGuid().ToString("N");
            var signedIn = false;
            session.Game.ProfileUpdated += () => signedIn = true;

            // Any authorized request would do; the social connect call is the one sent here, and
            // its refusal is what should lead to the new sign-in.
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
            // Version 2.0 is set as the minimum so the booting client falls below it.
            session.Server.MinClientVersion = new Version(2, 0);

            session.Restart();
            var player = new HostPlayer("unused");
            session.RunUntil(() => { player.Step(); return Notification().IsActive; }, "the update notice");

            Assert.Contains(Notification().GetComponentsInChildren<UILabel>(), label => label.text == "A new version of the game is available.");
            // The stored token is unchanged, which shows the update notice came instead of a
            // sign-in.
            Assert.Equal(token, stored.AuthToken);

            var opened = new List<string>();
            // The assertion below expects opened links to show up as "OpenURL: " log messages, so
            // log output is captured only around the tap.
            Application.LogCallback log = (condition, stackTrace, type) => opened.Add(condition);
            Application.logMessageReceived += log;
            Tap("CloseButton");
            Application.logMessageReceived -= log;

            Assert.Contains("OpenURL: " + session.Server.Config.Links.GooglePlayStore, opened);
            Assert.False(Notification().IsActive);
        }
    }

    [Fact]
    public void ClosingTheServerErrorNoticeOfARefusedPurchaseSignsThePlayerInAgainInTheMilitaryBase()
    {
        using (var session = new GameSession())
        {
            session.EnterMilitaryBase();
            var stored = session.Server.Players.Single();
            var oldToken = stored.AuthToken;
            // With zero money the server refuses every purchase below.
            stored.Money = Money.Zero;

            int errors = 0;
            var exceptions = new List<string>();
            Application.LogCallback watch = (message, trace, type) =>
            {
                // Each log message carrying this phrase counts as one server error that nothing
                // handled.
                errors += message.Contains("an error nobody handles") ? 1 : 0;
                if (type == LogType.Exception) exceptions.Add(message);
            };
            Application.logMessageReceived += watch;

            // A second refused purchase answers while the notice of the first is still open.
            PopupManager.ShowBuyResourceOffer(PlayerResourceType.SkillPoints, 60, e => session.Game.Shop.BuyResource(e.Resource, e.Amount));
            UICamera.Notify(PopupManager.GetInstance<PopupBuyResource>().GetComponentsInChildren<UIEventButton>().Single(b => b.name == "AcceptButton").gameObject, "OnClick", null);
            // This second purchase is sent directly, so its refusal arrives while the first notice
            // is still open.
            session.Game.Shop.BuyResource(PlayerResourceType.SkillPoints, 60);
            session.RunUntil(() => errors == 2 && Notification().IsActive, "the server-error notices");
            Assert.Contains(Notification().GetComponentsInChildren<UILabel>(), label => label.text == "Something went wrong on the server.");

            Tap("CloseButton");
            session.RunUntil(() => stored.AuthToken != oldToken && AuthorizationContext.AuthToken == stored.AuthToken, "signing in again");
            // Extra frames give a late error or exception time to surface before the checks.
            EngineLoop.RunFrames(100);

            Assert.False(Notification().IsActive);
            Assert.True(session.Game.CurrentLocation is MilitaryBaseLocation);
            // Unsubscribing before the check keeps the later assertion limited to what this
            // session logged.
            Application.logMessageReceived -= watch;
            Assert.Empty(exceptions);
        }
    }

    private static void Tap(string button)
    {
        // Single throws when the notification has no button, or more than one button, with this
        // name.
        UICamera.Notify(Notification().GetComponentsInChildren<UIEventButton>().Single(b => b.name == button).gameObject, "OnClick", null);
    }

    private static PopupCustomNotification Notification()
    {
        return (PopupCustomNotification)Object.FindObjectOfType(typeof(PopupCustomNotification));
    }
}

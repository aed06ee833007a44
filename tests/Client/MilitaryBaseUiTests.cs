/*
 * UI tests of the military base's main screen after login. They cover the top panel's labels
 * against the server's stored player, the settings popup, switching screens and going Back, the
 * recruitment field countdown, and the popups for a price the player cannot cover. Each test
 * enters the base through EnterMainScreen, which waits until the current menu screen is a
 * RoomScreen. Objects are looked up by GameObject name with Find and Child; both include inactive
 * objects and throw unless exactly one object matches. Tap sends OnClick straight to the object
 * through UICamera.Notify.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Dranera.PocketTroopers.Common;
using UnityEngine;
using Xunit;

public class MilitaryBaseUiTests
{
    [Fact]
    public void AfterLoginTheBaseOpensOnTheRoomsScreenAndTheTopPanelShowsTheServersBalance()
    {
        using (var session = new GameSession())
        {
            EnterMainScreen(session, "Iron Wolves");

            // The server holds exactly one player, the one just registered; Single throws
            // otherwise.
            var made = session.Server.Players.Single();
            // Each label must show its value formatted with plain ToString.
            Assert.Equal(made.Money.Real.ToString(), Label("goldLabel").text);
            Assert.Equal(made.Money.Virtual.ToString(), Label("cashLabel").text);
            Assert.Equal(made.SkillPoints.ToString(), Label("skillPointsLabel").text);
            Assert.Equal("Iron Wolves", Label("armyNameLabel").text);
            Assert.Equal(made.GameRating.ToString(), Label("ratingLabel").text);
            Assert.True(MenuScreensController.Instance.CurrentScreen.gameObject.activeSelf);
            // The loading screen's cover, shown for the scene load, is hidden again.
            Assert.False(Find("Screen").activeSelf);
        }
    }

    [Fact]
    public void ThePanelsSettingsButtonOpensTheSettingsPopupItsCloseButtonClosesItAndAScreenSwitchesAndComesBack()
    {
        using (var session = new GameSession())
        {
            EnterMainScreen(session);
            var settings = PopupManager.GetInstance<PopupSettings>();
            var closed = new List<Popup>();
            // Closed hands over each popup as it closes, so the list shows how many closings
            // happened and for which popup.
            settings.Closed += closed.Add;

            Tap(Find("settingsButton"));
            Assert.True(PopupManager.IsActive<PopupSettings>());
            Tap(Child(settings, "CloseButton"));

            Assert.False(PopupManager.IsActiveAtLeastOne);
            // Exactly one Closed event, and it is for this popup.
            Assert.Equal(new Popup[] { settings }, closed);

            var screens = MenuScreensController.Instance;
            // The rooms screen instance is kept so the test can check that Back returns to this
            // same object.
            var rooms = screens.CurrentScreen;
            screens.ShowScreen<CampaignScreen>();
            Assert.IsType<CampaignScreen>(screens.CurrentScreen);
            Assert.True(screens.CurrentScreen.gameObject.activeSelf);
            Assert.False(rooms.gameObject.activeSelf);

            screens.Back();
            Assert.Same(rooms, screens.CurrentScreen);
            Assert.True(rooms.gameObject.activeSelf);
            Assert.False(screens.GetScreen<CampaignScreen>().gameObject.activeSelf);
        }
    }

    [Fact]
    public void TheRecruitmentFieldTimerCountsDownEachFrameAndReportsCompletionOnceOnTheGameTimersTick()
    {
        using (var session = new GameSession())
        {
            EnterMainScreen(session);
            var field = session.Game.Player.RecruitmentField;
            var stored = session.Server.Players.Single();
            // The stored player gets a fresh two-second timer, which reaches the client only on
            // the next state refresh.
            stored.RookiesTimer = new QuickTimer();
            stored.RookiesTimer.Start(TimeSpan.FromSeconds(2));
            // Kept so the wait below can tell when TimerInfo holds a different value.
            var registrationTimer = field.TimerInfo;
            // The server restarts the timer and the game takes its state again.
            session.Game.RefreshState();
            session.RunUntil(() => field.TimerInfo != registrationTimer, "the server's new recruitment field timer");
            var completed = new List<TimeSpan>();
            ((Runnable)field.TimerInfo).ProcessCompleted += runnable => completed.Add(runnable.TimeRemaining);
            var remaining = new List<TimeSpan>();

            session.RunUntil(
                () =>
                {
                    // The timer reads the wall clock; a frame lets at least a millisecond pass.
                    Thread.Sleep(1);
                    // One sample of the field's remaining time per frame.
                    remaining.Add(field.TimeRemaining);
                    return completed.Count > 0;
                },
                "the recruitment field timer's completion",
                10000);
            // Extra frames after completion give a second completion a chance to show up in the
            // list.
            EngineLoop.RunFrames(100);

            // Only samples taken before the first zero count, since later samples can stay at
            // zero.
            var counting = remaining.TakeWhile(time => time > TimeSpan.Zero).ToList();
            Assert.True(counting.Count > 1);
            // Pairs each sample with the next; for example 1.9s, 1.8s, 1.7s gives true, true, so
            // every step must strictly fall.
            Assert.True(counting.Zip(counting.Skip(1), (before, after) => after < before).All(fell => fell));
            // Exactly one completion, with no time left.
            Assert.Equal(new[] { TimeSpan.Zero }, completed);
        }
    }

    [Fact]
    public void TheTopPanelFollowsTheBalanceTheGameApplies()
    {
        using (var session = new GameSession())
        {
            EnterMainScreen(session);
            // SetResources is called through the interface, as a balance the game applies.
            IHasResources resources = session.Game.Player;

            resources.SetResources(new Money(3, 40), 7);

            Assert.Equal(new[] { "3", "40", "7" }, new[] { "goldLabel", "cashLabel", "skillPointsLabel" }.Select(name => Label(name).text));
        }
    }

    [Fact]
    public void AnUncoveredPriceOffersTheMissingCashOrStarsAndTheGoldShopWhenOnlyGoldIsMissing()
    {
        using (var session = new GameSession())
        {
            EnterMainScreen(session);
            var made = session.Server.Players.Single();
            var accepted = new List<string>();
            var buy = PopupManager.GetInstance<PopupBuyResource>();

            // A price of the gold on hand plus 300 more cash than held leaves exactly 300 cash
            // missing; the callback records the resource and amount the popup accepts.
            PopupManager.ShowCannotCoverPriceDialog(new Price(made.Money.Real, made.Money.Virtual + 300), e => accepted.Add(e.Resource + " " + e.Amount));
            Tap(Child(buy, "AcceptButton"));
            // A stars price 30 above the held skill points is accepted as SkillPoints 30.
            PopupManager.ShowCannotCoverPriceDialog(new Price(PriceType.Stars, made.SkillPoints + 30), e => accepted.Add(e.Resource + " " + e.Amount));
            Tap(Child(buy, "AcceptButton"));
            // One gold more than held and no cash: only gold is missing, so nothing is added to
            // accepted and the shop popup opens instead.
            PopupManager.ShowCannotCoverPriceDialog(new Price(made.Money.Real + 1, 0), e => accepted.Add(e.Resource + " " + e.Amount));

            Assert.Equal(new[] { "Cash 300", "SkillPoints 30" }, accepted);
            Assert.False(buy.IsActive);
            Assert.True(PopupManager.IsActive<PopupEnterShop>());
        }
    }

    private static void EnterMainScreen(GameSession session, string armyName = "Test Army")
    {
        session.EnterMilitaryBase(armyName);
        session.RunUntil(() => MenuScreensController.Instance.CurrentScreen is RoomScreen, "the rooms' screen");
    }

    private static UILabel Label(string name)
    {
        return Find(name).GetComponent<UILabel>();
    }

    private static GameObject Find(string name)
    {
        // Scans every Transform including inactive ones, so hidden objects are found too.
        return UnityEngine.Object.FindObjectsOfType(typeof(Transform), true).Cast<Transform>().Single(t => t.gameObject.name == name).gameObject;
    }

    private static GameObject Child(Component parent, string name)
    {
        return parent.GetComponentsInChildren<Transform>(true).Single(t => t.gameObject.name == name).gameObject;
    }

    private static void Tap(GameObject button)
    {
        // Sends OnClick directly to the object without going through raycasts or input.
        UICamera.Notify(button, "OnClick", null);
    }
}

/*
 * Checks that booting the client reaches the start screen: it waits until a login view is active,
 * then checks the start-screen controller, the server address in use and the unauthorized
 * location.
 */
using System.Linq;
using Dranera.PocketTroopers.Communication;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void TheBootSceneReachesTheStartScreenWithTheServerFromTheSetting()
    {
        using (var session = new GameSession())
        {
            session.Boot();
            // The view must both exist and be active in the hierarchy before the start screen
            // counts as shown.
            session.RunUntil(() => Object.FindObjectOfType(typeof(VKLoginView)) != null && ((VKLoginView)Object.FindObjectOfType(typeof(VKLoginView))).gameObject.activeInHierarchy, "the start screen's login view");

            Assert.NotNull(Object.FindObjectOfType(typeof(StartScreenControllerVK)));
            // The game must use the URL of the session's own server.
            Assert.Equal(session.Server.Url, Game.ServerUrl);
            Assert.IsType<UnauthorizedLocation>(session.Game.CurrentLocation);
        }
    }
}

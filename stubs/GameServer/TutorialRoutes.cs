// Stand-in for the game's server: the player's tutorial progress.
using System.Linq;
using Dranera.PocketTroopers.Communication;

namespace Server
{
    /// <summary>
    /// PUT /api/players/tutorial/{part}: the player has completed the tutorial part of the configuration with that
    /// name; it is added to PlayerDTO.TutorialProgress once. A name the configuration lacks is refused.
    /// </summary>
    public static class TutorialRoutes
    {
        public static void Map(GameServer server)
        {
            server.Map("PUT", "/api/players/tutorial/{part}", (context, player) => CompletePart(server, player, context["part"]));
        }

        private static object CompletePart(GameServer server, Player player, string part)
        {
            if (server.Config.TutorialConfig.All(config => config.Name != part))
            {
                throw new ApiException(ApiErrorCode.CannotUpdateTutorialProgress, "There is no tutorial part " + part + ".");
            }

            if (!player.TutorialProgress.Contains(part))
            {
                player.TutorialProgress.Add(part);
            }

            return null;
        }
    }
}

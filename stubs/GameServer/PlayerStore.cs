// Stand-in for the game's server: the players it keeps in memory.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

namespace Server
{
    /// <summary>
    /// The registered players, with the lookups the routes use. Ids are given in order: "1", "2", ...
    /// </summary>
    public sealed class PlayerStore : IEnumerable<Player>
    {
        private readonly List<Player> players = new List<Player>();

        public Player Add(Player player)
        {
            player.Id = (players.Count + 1).ToString();
            players.Add(player);
            return player;
        }

        public Player FindById(string id)
        {
            return players.FirstOrDefault(player => player.Id == id);
        }

        public Player FindByDevice(string deviceId)
        {
            return players.FirstOrDefault(player => player.DeviceId == deviceId);
        }

        public Player FindByToken(string token)
        {
            return players.FirstOrDefault(player => player.AuthToken == token);
        }

        public Player FindBySocialId(SocialConnectionName network, string socialId)
        {
            string id;
            return players.FirstOrDefault(player => player.SocialIds.TryGetValue(network, out id) && id == socialId);
        }

        public IEnumerator<Player> GetEnumerator()
        {
            return players.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

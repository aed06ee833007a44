// Stand-in for the game's server: sign-in with a social account, and linking one to a player.
using System.Collections.Generic;
using System.Linq;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

namespace Server
{
    /// <summary>
    /// For each network (vk, facebook, gamecenter, google), all POST:
    /// /api/account/{network}/login: VkLoginRequestDTO (VkInternalId; its Friends become the player's VK friends) for vk, SocialLoginRequestDTO or
    /// OAuthLoginRequestDTO (SocialId) for the others → LoginResponseDTO;
    /// /api/account/{network}/connect and /relink (authorised): SocialConnectRequestDTO or OAuthConnectRequestDTO →
    /// SocialConnectResponseDTO. Access tokens are accepted as given.
    /// </summary>
    public static class SocialAccountRoutes
    {
        public static void Map(GameServer server)
        {
            server.MapAnonymous("POST", "/api/account/vk/login", context =>
            {
                var request = context.ReadBody<VkLoginRequestDTO>();
                var response = Login(server, SocialConnectionName.Vk, request, request == null || request.VkInternalId == 0 ? null : request.VkInternalId.ToString());
                server.Players.FindById(response.Player.Id).VkFriends = (request.Friends ?? new long[0]).ToList();
                return response;
            });

            var networks = new Dictionary<string, SocialConnectionName>
            {
                { "vk", SocialConnectionName.Vk },
                { "facebook", SocialConnectionName.Facebook },
                { "gamecenter", SocialConnectionName.GameCenter },
                { "google", SocialConnectionName.Google }
            };
            foreach (var network in networks)
            {
                var name = network.Value;
                if (name != SocialConnectionName.Vk)
                {
                    server.MapAnonymous("POST", "/api/account/" + network.Key + "/login", context =>
                    {
                        var request = context.ReadBody<SocialLoginRequestDTO>();
                        return Login(server, name, request, request == null ? null : request.SocialId);
                    });
                }

                server.Map("POST", "/api/account/" + network.Key + "/connect", (context, player) => Connect(server, name, player, context.ReadBody<SocialConnectRequestDTO>()));
                server.Map("POST", "/api/account/" + network.Key + "/relink", (context, player) => Relink(server, name, player, context.ReadBody<SocialConnectRequestDTO>()));
            }
        }

        /// <summary>
        /// Signs in the player linked to the social id. IsAccountChanged tells that the request's device belongs to
        /// another player. An unknown social id gives PlayerNotFound with the device's army name, if any.
        /// </summary>
        private static LoginResponseDTO Login(GameServer server, SocialConnectionName network, LoginRequestDTO request, string socialId)
        {
            if (string.IsNullOrEmpty(socialId))
            {
                throw new ApiException(new LoginResponseError { Code = ApiErrorCode.InvalidSocialCredentials, Message = "A social id is required." });
            }

            var devicePlayer = string.IsNullOrEmpty(request.DeviceId) ? null : server.Players.FindByDevice(request.DeviceId);
            var player = server.Players.FindBySocialId(network, socialId);
            if (player == null)
            {
                throw new ApiException(new LoginResponseError
                {
                    Code = ApiErrorCode.PlayerNotFound,
                    Message = "No player is linked to this " + network + " account.",
                    DeviceArmyName = devicePlayer == null ? null : devicePlayer.Name
                });
            }

            return AccountRoutes.SignIn(server, player, request, devicePlayer != null && devicePlayer != player);
        }

        /// <summary>
        /// Links the social id to the player; the first link of a network pays SocialConfig.ConnectReward. A social
        /// id linked to another player gives SocialAccountSwitchOrRelink; a player linked to another id of the same
        /// network gives SocialAccountAlreadyExist.
        /// </summary>
        private static SocialConnectResponseDTO Connect(GameServer server, SocialConnectionName network, Player player, SocialConnectRequestDTO request)
        {
            var socialId = GetSocialId(request);
            var owner = server.Players.FindBySocialId(network, socialId);
            if (owner != null && owner != player)
            {
                throw new ApiException(new SocialConnectResponseError
                {
                    Code = ApiErrorCode.SocialAccountSwitchOrRelink,
                    Message = "This " + network + " account is linked to another player.",
                    DeviceArmyName = player.Name,
                    SocialAccountArmyName = owner.Name
                });
            }

            string linkedId;
            if (player.SocialIds.TryGetValue(network, out linkedId) && linkedId != socialId)
            {
                throw new ApiException(new SocialConnectResponseError
                {
                    Code = ApiErrorCode.SocialAccountAlreadyExist,
                    Message = "The player is linked to another " + network + " account.",
                    DeviceArmyName = player.Name
                });
            }

            if (linkedId == null)
            {
                player.SocialIds[network] = socialId;
                player.Money += server.Config.SocialConfig.ConnectReward;
            }

            return ConnectResponse(player, network);
        }

        /// <summary>
        /// Moves the social id from whichever player has it to this one, replacing this player's link of the network.
        /// Taking it from another player counts against SocialConfig.MaxRelinksCount
        /// (SocialAccountRelinkLimitExceeded past it).
        /// </summary>
        private static SocialConnectResponseDTO Relink(GameServer server, SocialConnectionName network, Player player, SocialConnectRequestDTO request)
        {
            var socialId = GetSocialId(request);
            var owner = server.Players.FindBySocialId(network, socialId);
            if (owner != null && owner != player)
            {
                if (player.RelinksCount >= server.Config.SocialConfig.MaxRelinksCount)
                {
                    throw new ApiException(new SocialConnectResponseError
                    {
                        Code = ApiErrorCode.SocialAccountRelinkLimitExceeded,
                        Message = "The player may relink no more accounts.",
                        DeviceArmyName = player.Name,
                        SocialAccountArmyName = owner.Name
                    });
                }

                owner.SocialIds.Remove(network);
                player.RelinksCount++;
            }

            player.SocialIds[network] = socialId;
            return ConnectResponse(player, network);
        }

        private static string GetSocialId(SocialConnectRequestDTO request)
        {
            if (request == null || string.IsNullOrEmpty(request.SocialId))
            {
                throw new ApiException(ApiErrorCode.InvalidSocialConnectRequestDTO, "A social id is required.");
            }

            return request.SocialId;
        }

        private static SocialConnectResponseDTO ConnectResponse(Player player, SocialConnectionName network)
        {
            return new SocialConnectResponseDTO
            {
                Balance = player.Money,
                SkillPoints = player.SkillPoints,
                SoldierXP = player.SoldierXP,
                SocialConnection = player.GetSocialConnection(network)
            };
        }
    }
}

// Stand-in for the game's server: device registration and sign-in.
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

namespace Server
{
    /// <summary>
    /// POST /api/account/device/register (RegisterRequestDTO → RegistrationResponseDTO) and
    /// POST /api/account/device/login (LoginRequestDTO → LoginResponseDTO). The token is PlayerDTO.AuthToken.
    /// Request signatures are not checked.
    /// </summary>
    public static class AccountRoutes
    {
        public static void Map(GameServer server)
        {
            server.MapAnonymous("POST", "/api/account/device/register", context => Register(server, context.ReadBody<RegisterRequestDTO>()));
            server.MapAnonymous("POST", "/api/account/device/login", context => Login(server, context.ReadBody<LoginRequestDTO>()));
        }

        /// <summary>
        /// Issues a new token to the player (the old one stops working), keeps the request's push id and answers with
        /// the player and, when the client's ClientConfigVersion differs from the server's, the configuration.
        /// </summary>
        public static LoginResponseDTO SignIn(GameServer server, Player player, LoginRequestDTO request, bool isAccountChanged)
        {
            player.AuthToken = Guid.NewGuid().ToString("N");
            player.PushWooshHardwareId = request.PushWooshHardwareId;
            return new LoginResponseDTO
            {
                Player = player.ToDTO(server.Config),
                Config = request.ClientConfigVersion == server.Config.Version ? null : server.Config,
                IsAccountChanged = isAccountChanged
            };
        }

        private static RegistrationResponseDTO Register(GameServer server, RegisterRequestDTO request)
        {
            if (request == null || string.IsNullOrWhiteSpace(request.DeviceId) || string.IsNullOrWhiteSpace(request.ArmyName))
            {
                throw new ApiException(ApiErrorCode.InvalidRegisterRequestDTO, "A device id and an army name are required.");
            }

            if (server.Players.FindByDevice(request.DeviceId) != null)
            {
                throw new ApiException(ApiErrorCode.DeviceAlreadyExist, "The device is already registered.");
            }

            var player = server.Players.Add(PlayerFactory.Create(request, server.Config, server.Random));
            player.AuthToken = Guid.NewGuid().ToString("N");
            return new RegistrationResponseDTO { Player = player.ToDTO(server.Config), Config = server.Config };
        }

        private static LoginResponseDTO Login(GameServer server, LoginRequestDTO request)
        {
            if (request == null || string.IsNullOrWhiteSpace(request.DeviceId))
            {
                throw new ApiException(ApiErrorCode.InvalidLoginRequestDTO, "A device id is required.");
            }

            Version version;
            if (server.MinClientVersion != null && (!Version.TryParse(request.ClientVersion, out version) || version < server.MinClientVersion))
            {
                throw new ApiException(ApiErrorCode.InvalidClientVersion, "This client version is no longer supported.");
            }

            var player = server.Players.FindByDevice(request.DeviceId);
            if (player == null)
            {
                throw new ApiException(new LoginResponseError { Code = ApiErrorCode.PlayerNotFound, Message = "No player is registered on this device." });
            }

            return SignIn(server, player, request, false);
        }
    }
}

/*
 * Adds separate device-account and social-account army names to ResponseError's fields.
 */
namespace Dranera.PocketTroopers.Communication
{
    public class LoginResponseError : ResponseError
    {
        public string DeviceArmyName { get; set; }

        public string SocialAccountArmyName { get; set; }
    }
}

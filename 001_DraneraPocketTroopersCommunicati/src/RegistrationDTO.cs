/*
 * Bundles player data with the client configuration; LoginDTO inherits both fields from here.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class RegistrationDTO
    {
        public PlayerDTO Player { get; set; }

        public Dranera.PocketTroopers.Common.Configuration.ClientConfig Config { get; set; }
    }
}

/*
 * Adds an arsenal payload to the player resource fields inherited from PlayerResourcesDTO.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class CollectNotificationOperationDTO : PlayerResourcesDTO
    {
        public ArsenalDTO Arsenal { get; set; }
    }
}

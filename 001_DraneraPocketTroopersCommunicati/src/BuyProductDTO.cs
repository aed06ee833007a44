/*
 * Adds a string product identifier to the player resource fields inherited from
 * PlayerResourcesDTO.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class BuyProductDTO : PlayerResourcesDTO
    {
        /// <summary>
        /// Product identifier.
        /// </summary>
        public string ProductId { get; set; }
    }
}

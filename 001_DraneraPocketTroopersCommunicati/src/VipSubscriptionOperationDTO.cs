/*
 * Adds VIP subscription and recruiting field payloads to the player resource fields inherited from
 * PlayerResourcesDTO.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class VipSubscriptionOperationDTO : PlayerResourcesDTO
    {
        public VipSubscriptionDTO VipSubscription { get; set; }

        public RecruitingFieldDTO RecruitingField { get; set; }
    }
}

/*
 * Pairs a friend's internal id with a soldier described by an AbstractSoldierDTO.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class VkFriendSoldierHelpDTO
    {
        public long FriendInternalId { get; set; }

        public AbstractSoldierDTO FriendSoldier { get; set; }
    }
}

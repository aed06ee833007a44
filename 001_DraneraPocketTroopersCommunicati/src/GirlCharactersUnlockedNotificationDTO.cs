/*
 * Declares a collectable notification type that adds no members of its own.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class GirlCharactersUnlockedNotificationDTO : CollectableNotificationDTO
    {
        public GirlCharactersUnlockedNotificationDTO()
        {
        }
    }
}

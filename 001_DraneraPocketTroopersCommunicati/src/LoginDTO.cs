/*
 * Login response that reuses the player and config fields from RegistrationDTO and adds an
 * account-change flag, a device army name and notification counts.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    public class LoginDTO : RegistrationDTO
    {
        public bool IsAccountChanged { get; set; }

        public string DeviceArmyName { get; set; }

        public int AttackedNotifications { get; set; }

        public int InboxNotifications { get; set; }
    }
}

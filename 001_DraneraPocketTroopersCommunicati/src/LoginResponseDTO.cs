#region Using Directives


#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for response an a player login.
    /// </summary>
    public class LoginResponseDTO : RegistrationResponseDTO
    {
        /// <summary>
        /// Gets or sets a value indicating whether the login occurred on a new account login.
        /// </summary>
        public bool IsAccountChanged { get; set; }

        /// <summary>
        /// Gets or sets the attacked on Army notifications count.
        /// </summary>
        public int AttackedNotifications { get; set; }

        /// <summary>
        /// Gets or sets the inbox notifications count.
        /// </summary>
        public int InboxNotifications { get; set; }

        /// <summary>
        /// Gets or sets the social inbox notifications count.
        /// </summary>
        public int SocialInboxNotifications { get; set; }
    }
}

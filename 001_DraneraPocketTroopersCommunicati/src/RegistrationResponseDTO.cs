#region Using Directives

using Dranera.PocketTroopers.Common.Configuration;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for response an a player registration.
    /// </summary>
    public class RegistrationResponseDTO
    {
        /// <summary>
        /// Gets or sets the <see cref="PlayerDTO"/> or null if registration fails.
        /// </summary>
        public PlayerDTO Player { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="ClientConfig"/> or null if registration fails.
        /// </summary>
        /// <value>
        /// The client configuration.
        /// </value>
        public ClientConfig Config { get; set; }
    }
}

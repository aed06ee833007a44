namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for player's social connections.
    /// </summary>
    public class SocialConnectionsDTO
    {
        /// <summary>
        /// Gets or sets the face book connection.
        /// </summary>
        public SocialConnectionDTO Facebook { get; set; }

        /// <summary>
        /// Gets or sets the vk connection.
        /// </summary>
        public SocialConnectionDTO Vk { get; set; }

        /// <summary>
        /// Gets or sets the game center connection.
        /// </summary>
        public SocialConnectionDTO GameCenter { get; set; }

        /// <summary>
        /// Gets or sets the google connection.
        /// </summary>
        public SocialConnectionDTO Google { get; set; }

        /// <summary>
        /// Gets or sets the amazon connection.
        /// </summary>
        /// <value>
        /// The amazon connection.
        /// </value>
        public SocialConnectionDTO Amazon { get; set; }
    }
}

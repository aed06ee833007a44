namespace Dranera.PocketTroopers.Common.Configuration
{
    /// <summary>
    /// Stores external links used in game.
    /// </summary>
    public class LinksConfig
    {
        /// <summary>
        /// Gets or sets app store uri.
        /// </summary>
        public string AppStore { get; set; }

        /// <summary>
        /// Gets or sets google play store uri.
        /// </summary>
        public string GooglePlayStore { get; set; }

        /// <summary>
        /// Gets or sets amazon uri.
        /// </summary>
        public string AmazonStore { get; set; }

        /// <summary>
        /// Gets or sets facebook group uri.
        /// </summary>
        public string Facebook { get; set; }

        /// <summary>
        /// Gets or sets twitter uri.
        /// </summary>
        public string Twitter { get; set; }

        /// <summary>
        /// Gets or sets vkontakte group uri.
        /// </summary>
        public string VKontakte { get; set; }

        /// <summary>
        /// Gets or sets feedback uri.
        /// </summary>
        public string Feedback { get; set; }
    }
}

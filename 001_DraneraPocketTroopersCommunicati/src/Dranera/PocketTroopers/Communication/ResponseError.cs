namespace Dranera.PocketTroopers.Communication
{
    /// <summary>
    /// Represents common part of an error message from a service to a client.
    /// </summary>
    public class ResponseError
    {
        /// <summary>
        /// Gets or sets the <see cref="Dranera.PocketTroopers.Communication.ApiErrorCode"></see> of the response.
        /// </summary>
        /// <value>
        /// The <see cref="Dranera.PocketTroopers.Communication.ApiErrorCode"></see>.
        /// </value>
        public ApiErrorCode Code { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string Message { get; set; }
    }
}

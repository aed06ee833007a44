using System;

namespace Dranera.PocketTroopers.Communication
{
    /// <summary>
    /// Represents the common part of a successful message  from a service to a client.
    /// </summary>
    /// <typeparam name="T">The type of the response content.</typeparam>
    public class ResponseOk<T> : ResponseOk
    {
        /// <summary>
        /// The parameterless constructor leaves Content at the default of T, which is null for
        /// reference types, so it can be created first and filled in through its setters
        /// afterwards.
        /// </summary>
        public ResponseOk()
        {
        }

        /// <summary>
        /// ServerTime and HasNewOffers are not set here and stay at DateTime.MinValue and false
        /// until the caller assigns them.
        /// </summary>
        public ResponseOk(T content)
        {
            // Content is stored without a check, so a null value is accepted.
            this.Content = content;
        }

        /// <summary>
        /// Gets or sets the response content.
        /// </summary>
        public T Content { get; set; }
    }

    /// <summary>
    /// Represents the common part of a successful message  from a service to a client.
    /// </summary>
    public class ResponseOk
    {
        /// <summary>
        /// Gets current server time.
        /// </summary>
        public DateTime ServerTime { get; set; }

        /// <summary>
        /// Determines whether new offers are generated.
        /// </summary>
        public bool HasNewOffers { get; set; }
    }
}

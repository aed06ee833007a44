#region Using Directives

using System;
using System.Collections.Generic;

#endregion

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
    /// <summary>
    /// Represents a DTO for progress of offers and <see cref="OfferDTO" />.
    /// </summary>
    /// <seealso cref="OfferDTO" />
    public class OfferProgressDTO
    {
        /// <summary>
        /// Gets or sets the moment when next offers are available.
        /// </summary>
        public DateTime WaitingNextOffersAt { get; set; }

        /// <summary>
        /// Gets or sets the available offers.
        /// </summary>
        public IEnumerable<OfferDTO> Offers { get; set; }
    }
}

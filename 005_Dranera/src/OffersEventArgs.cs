using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// The offers the server has for the player, and when it makes the next ones.
/// </summary>
public sealed class OffersEventArgs : EventArgs
{
    public OffersEventArgs(IEnumerable<OfferDTO> offers, DateTime waitingNextOffersAt)
    {
        Offers = offers;
        WaitingNextOffersAt = waitingNextOffersAt;
    }

    public IEnumerable<OfferDTO> Offers { get; private set; }

    public DateTime WaitingNextOffersAt { get; private set; }
}

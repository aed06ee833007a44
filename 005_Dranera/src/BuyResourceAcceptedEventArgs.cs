using System;

/// <summary>
/// The player accepted to buy the missing amount of a resource.
/// </summary>
public sealed class BuyResourceAcceptedEventArgs : EventArgs
{
    public BuyResourceAcceptedEventArgs(PlayerResourceType resource, int amount)
    {
        Resource = resource;
        Amount = amount;
    }

    public PlayerResourceType Resource { get; private set; }

    public int Amount { get; private set; }
}

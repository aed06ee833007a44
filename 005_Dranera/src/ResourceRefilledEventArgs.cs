using System;

/// <summary>
/// A resource bought through Shop.BuyResource has been added; the id is the one BuyResource
/// returned.
/// </summary>
public sealed class ResourceRefilledEventArgs : EventArgs
{
    public ResourceRefilledEventArgs(int refillPurchaseId)
    {
        RefillPurchaseId = refillPurchaseId;
    }

    public int RefillPurchaseId { get; private set; }
}

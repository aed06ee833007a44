using System;

/// <summary>
/// The store accepted a purchase; the receipt holds the store's purchase data first and its
/// signature second.
/// </summary>
public sealed class PurchaseTransactionStartedEventArgs : EventArgs
{
    public PurchaseTransactionStartedEventArgs(string productId, object[] receipt)
    {
        ProductId = productId;
        Receipt = receipt;
    }

    public string ProductId { get; private set; }

    public object[] Receipt { get; private set; }
}

// Stand-in for the Prime31 Google IAB plugin: the test-facing switch; billing answers unpaid unless a test marks the next purchase of a product paid.
using System.Collections.Generic;

public static class GoogleIABStandIn
{
    private static readonly List<string> paidProductIds = new List<string>();

    /// <summary>
    /// The next GoogleIAB.purchaseProduct of this product id reports paid, with a receipt.
    /// </summary>
    public static void MarkNextPurchasePaid(string productId)
    {
        paidProductIds.Add(productId);
    }

    internal static bool TakePaid(string productId)
    {
        return paidProductIds.Remove(productId);
    }
}

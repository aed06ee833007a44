/*
 * Adds refill details to the balance and skill points: the ProductType, the amount (exposed as
 * ResourceAmount) and the id (exposed as RefillPurchaseId), all fixed at construction.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

public sealed class RefillResourceOperationEventArgs : PlayerResourcesOperationEventArgs
{
    public RefillResourceOperationEventArgs(Money balance, int skillPoints, ProductType productType, int amount, int id)
        : base(balance, skillPoints)
    {
        ProductType = productType;
        ResourceAmount = amount;
        RefillPurchaseId = id;
    }

    public ProductType ProductType { get; private set; }

    public int ResourceAmount { get; private set; }

    public int RefillPurchaseId { get; private set; }
}

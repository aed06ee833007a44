using Dranera.PocketTroopers.Common;

/// <summary>
/// Purchase result: the product id plus the new balance and skill points.
/// </summary>
public class ProductOperationEventArgs : PlayerResourcesEventArgs
{
  public ProductOperationEventArgs(string productId, Money balance, int skillPoints)
    : base(balance, skillPoints)
  {
    ProductId = productId;
  }

  public string ProductId { get; private set; }
}

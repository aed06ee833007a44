using Dranera.PocketTroopers.Common;

/// <summary>
/// Purchase result: the product id plus the new balance, skill points and soldier experience.
/// </summary>
public class ProductOperationEventArgs : PlayerResourcesEventArgs
{
  public ProductOperationEventArgs(string productId, Money balance, int skillPoints, int soldierXP)
    : base(balance, skillPoints, soldierXP)
  {
    ProductId = productId;
  }

  public string ProductId { get; private set; }
}

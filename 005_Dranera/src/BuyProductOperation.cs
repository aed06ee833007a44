/*
 * Puts a purchase request through the shared authorized-operation flow. The constructor fixes the
 * HTTP verb, GetResponseOkObjectType declares ResponseOk<BuyProductResponseDTO>, and
 * GetSucceededArgs builds ProductOperationEventArgs from the reply. The cast in GetSucceededArgs
 * throws InvalidCastException unless the reply object has exactly that declared type.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// PUT that buys a product and returns its id with the new balance, skill points and soldier
/// experience.
/// </summary>
public sealed class BuyProductOperation : AuthorizedOperation<ProductOperationEventArgs>
{
  public BuyProductOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
    : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
  {
    RestRequestType = RequestType.PUT;
  }

  protected override System.Type GetResponseOkObjectType()
  {
    return typeof(ResponseOk<BuyProductResponseDTO>);
  }

  protected override ProductOperationEventArgs GetSucceededArgs(ResponseOk responseOk)
  {
    var buyProductResponseDTO = ((ResponseOk<BuyProductResponseDTO>)responseOk).Content;

    Logger.Log(string.Format("Process BUY PRODUCT operation response. Balance: {0}, Skill Points: {1}", buyProductResponseDTO.Balance, buyProductResponseDTO.SkillPoints),
      LogTag.NETWORKING);

    var balance = buyProductResponseDTO.Balance;
    var currentSkillPoints = buyProductResponseDTO.SkillPoints;
    // Each field is copied from the DTO one to one and nothing is recomputed. Balance and
    // SkillPoints are what the reply carried, and SoldierXP passes straight through.
    return new ProductOperationEventArgs(buyProductResponseDTO.ProductId, balance, currentSkillPoints, buyProductResponseDTO.SoldierXP);
  }
}

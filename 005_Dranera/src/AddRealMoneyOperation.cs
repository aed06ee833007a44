/*
 * Issues an authorized PUT request and returns the Money from a successful reply. The two
 * overrides are paired: GetResponseOkObjectType names ResponseOk<Money>, and GetSucceededArgs
 * casts the reply to exactly that type, so changing one means changing the other.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

public sealed class AddRealMoneyOperation : AuthorizedOperation<Money>
{
  public AddRealMoneyOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
    : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
  {
    RestRequestType = RequestType.PUT;
  }

  protected override System.Type GetResponseOkObjectType()
  {
    return typeof(ResponseOk<Money>);
  }

  protected override Money GetSucceededArgs(ResponseOk responseOk)
  {
    Money realMoney = ((ResponseOk<Money>)responseOk).Content;

    Logger.Log(string.Format("Process PLAYER ADD REAL MONEY operation response. Money: {0}.", realMoney), LogTag.NETWORKING);

    return realMoney;
  }
}

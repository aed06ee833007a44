/*
 * Issues an authorized GET for raid opponents and maps the returned RaidOpponentDTO array into an
 * OpponentData array for OpponentsReceivedEventArgs. API errors are checked first:
 * OpponentNotFound raises OpponentNotFoundError and skips the base handling, and every other code
 * goes to base.ProcessApiError.
 */
using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

public sealed class GetOpponentsOperation : AuthorizedOperation<OpponentsReceivedEventArgs>
{
  public GetOpponentsOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
    : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
  {
    RestRequestType = RequestType.GET;
  }

  public event Action OpponentNotFoundError;

  protected override System.Type GetResponseOkObjectType()
  {
    return typeof(ResponseOk<RaidOpponentDTO[]>);
  }

  protected override OpponentsReceivedEventArgs GetSucceededArgs(ResponseOk responseOk)
  {
    var raidOpponents = ((ResponseOk<RaidOpponentDTO[]>)responseOk).Content;
    // The result array keeps the reply's length and order, and a null entry in the reply stays a
    // null slot. For example, a reply of three opponents with a null second entry yields [data,
    // null, data], and the log reports a count of 3.
    var opponents = new OpponentData[raidOpponents.Length];

    for (int i = 0; i < raidOpponents.Length; i++)
    {
      OpponentData entity = raidOpponents[i] != null ? new OpponentData(EntitiesDtoMapper.ToEntity(raidOpponents[i])) : null;
      opponents[i] = entity;
    }

    Logger.Log(string.Format("Process GET OPPONENTS operation response. Count {0}", opponents.Length), LogTag.NETWORKING);

    return new OpponentsReceivedEventArgs(opponents);
  }

  protected override void ProcessApiError(ResponseError responseError)
  {
    switch (responseError.Code)
    {
      case ApiErrorCode.OpponentNotFound:
        OnOpponentNotFoundError();
        break;
      default:
        base.ProcessApiError(responseError);
        break;
    }
  }

  private void OnOpponentNotFoundError()
  {
    var handler = OpponentNotFoundError;
    if (handler != null)
    {
      handler();
    }
  }
}

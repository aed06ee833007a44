/*
 * Issues an authorized POST to start a battle and maps the BattlePreparingStateDTO reply into
 * BattlePreparingStateEventArgs. Failures surface through two events. OpponentHasShieldError is
 * raised for that API error code and replaces the base handling for it. InitiateBattleError is
 * raised for every response error passed to ProcessResponseError, before the base handling runs.
 */
using System;
using System.Net;

using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

using Dranera.Unity.Common.Networking.Rest;
using Dranera.Unity.Common.Core;

public sealed class InitiateBattleOperation : AuthorizedOperation<BattlePreparingStateEventArgs>
{
  /// <summary>
  /// The constructor adds an ActionLogParametersConverter to the serializer settings. That cast
  /// requires the inherited Serializer to be a JSONSerializer; otherwise it throws
  /// InvalidCastException at construction.
  /// </summary>
  public InitiateBattleOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
    : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
  {
    ((JSONSerializer)Serializer).Settings.Converters.Add(new ActionLogParametersConverter());
    RestRequestType = RequestType.POST;
  }

  public event Action InitiateBattleError;

  public event Action OpponentHasShieldError;

  protected override System.Type GetResponseOkObjectType()
  {
    return typeof(ResponseOk<BattlePreparingStateDTO>);
  }

  protected override BattlePreparingStateEventArgs GetSucceededArgs(ResponseOk responseOk)
  {
    var battlePreparingStateDTO = ((ResponseOk<BattlePreparingStateDTO>)responseOk).Content;
    var battlePreparingStateData = EntitiesDtoMapper.ToEntity(battlePreparingStateDTO);

    return new BattlePreparingStateEventArgs(battlePreparingStateData);
  }

  protected override void ProcessApiError(ResponseError responseError)
  {
    switch (responseError.Code)
    {
      case ApiErrorCode.OpponentHasShield:
        OnOpponentHasShieldError();
        break;
      default:
        base.ProcessApiError(responseError);
        break;
    }
  }

  protected override void ProcessResponseError(ResponseErrorHandleResult errorHandleResult)
  {
    // Subscribers are notified first, and base processing still runs afterwards.
    OnInitiateBattleError();
    base.ProcessResponseError(errorHandleResult);
  }

  private void OnInitiateBattleError()
  {
    var handler = InitiateBattleError;
    if (handler != null)
    {
      handler();
    }
  }

  private void OnOpponentHasShieldError()
  {
    var handler = OpponentHasShieldError;
    if (handler != null)
    {
      handler();
    }
  }
}

/*
 * Issues an authorized POST and converts a successful SoldierOperationDTO reply into
 * SoldierOperationEventArgs with the mapped soldier, the new balance and the skill points.
 * GetResponseOkObjectType and GetSucceededArgs must name the same payload type, because the reply
 * is cast to ResponseOk<SoldierOperationDTO>.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

public sealed class CreateSoldierOperation : AuthorizedOperation<SoldierOperationEventArgs>
{
  public CreateSoldierOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
    : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
  {
    RestRequestType = RequestType.POST;
  }

  protected override System.Type GetResponseOkObjectType()
  {
    return typeof(ResponseOk<SoldierOperationDTO>);
  }

  protected override SoldierOperationEventArgs GetSucceededArgs(ResponseOk responseOk)
  {
    var createSoldierResponceDTO = ((ResponseOk<SoldierOperationDTO>)responseOk).Content;
    // The soldier is mapped before logging, so the logged Id and Class are read from the mapped
    // entity.
    var createdSoldie = EntitiesDtoMapper.ToEntity(createSoldierResponceDTO.Soldier);
    var balance = createSoldierResponceDTO.Balance;
    var currentSkillPoints = createSoldierResponceDTO.SkillPoints;

    // Doubled braces are literal in string.Format, so with Real 5 and Virtual 120 the money part
    // reads {5,120}.
    Logger.Log(string.Format("Process CREATE SOLDIER operation response. SoldierId: {0}, Class: {1}; Money: {{{2},{3}}}.",
      createdSoldie.Id, createdSoldie.Class, balance.Real, balance.Virtual), LogTag.NETWORKING);

    return new SoldierOperationEventArgs(createdSoldie, balance, currentSkillPoints);
  }
}

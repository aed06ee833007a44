/*
 * Issues an authorized POST and turns a successful BuyChestResponseDTO reply into
 * ChestOperationEventArgs holding the updated player profile and the rewards.
 * GetResponseOkObjectType and GetSucceededArgs must name the same payload type, because the reply
 * is cast to ResponseOk<BuyChestResponseDTO>.
 */
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

public sealed class BuyChestOperation : AuthorizedOperation<ChestOperationEventArgs>
{
  public BuyChestOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url)
    : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
  {
    RestRequestType = RequestType.POST;
  }

  protected override System.Type GetResponseOkObjectType()
  {
    return typeof(ResponseOk<BuyChestResponseDTO>);
  }

  protected override ChestOperationEventArgs GetSucceededArgs(ResponseOk responseOk)
  {
    var buyChestResponseDTO = ((ResponseOk<BuyChestResponseDTO>)responseOk).Content;
    // The DTO player is mapped to an entity before logging, so the logged money and skill points
    // come from the mapped object. The rewards are passed on as received.
    var player = EntitiesDtoMapper.ToEntity(buyChestResponseDTO.Player);
    var rewards = buyChestResponseDTO.Rewards;

    Logger.Log(string.Format("Process BUY CHEST operation response. Money: {0}, Skill Points: {1}", player.Money, player.SkillPoints), LogTag.NETWORKING);
    return new ChestOperationEventArgs(player, rewards);
  }
}

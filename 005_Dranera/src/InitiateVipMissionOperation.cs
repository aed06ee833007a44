/*
 * Sends an authorized POST that starts a VIP daily mission and turns the server's battle-preparing
 * state into event arguments. On success the typed response content is mapped to an entity. A
 * transport or response failure raises InitiateBattleError before the base handling runs. An API
 * error with the VIP-mission-not-found code raises only VipMissionNotFoundError, and all other
 * codes fall through to the base handler.
 */
using System;
using System.Net;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

public sealed class InitiateVipMissionOperation : AuthorizedOperation<BattlePreparingStateEventArgs>
{
	public event Action InitiateBattleError;

	public event Action VipMissionNotFoundError;


	public InitiateVipMissionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url) : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
	{
		RestRequestType = RequestType.POST;
	}

	protected override Type GetResponseOkObjectType()
	{
		// Tells the base class which generic type to deserialize a successful body into;
		// GetSucceededArgs casts back to this same type.
		return typeof(ResponseOk<BattlePreparingStateDTO>);
	}

	protected override BattlePreparingStateEventArgs GetSucceededArgs(ResponseOk responseOk)
	{
		BattlePreparingStateDTO battlePreparingState = ((ResponseOk<BattlePreparingStateDTO>)responseOk).Content;
		Logger.Log("Process Initiate VIP daily Mission operation response.", "NETWORKING", 2);
		return new BattlePreparingStateEventArgs(EntitiesDtoMapper.ToEntity(battlePreparingState));
	}

	protected override void ProcessResponseError(ResponseErrorHandleResult errorHandleResult)
	{
		// Listeners are notified first, then the base operation applies its shared failure
		// handling.
		OnInitiateBattleError();
		base.ProcessResponseError(errorHandleResult);
	}

	protected override void ProcessApiError(ResponseError responseError)
	{
		ApiErrorCode code = responseError.Code;
		// This code is handled here alone; the base handler is skipped for it.
		switch (code)
		{
		case ApiErrorCode.VipMissionNotFound:
			OnVipMissionNotFoundError();
			break;
		default:
			base.ProcessApiError(responseError);
			break;
		}
	}

	private void OnInitiateBattleError()
	{
		Action initiateBattleError = this.InitiateBattleError;
		if (initiateBattleError != null)
		{
			initiateBattleError();
		}
	}

	private void OnVipMissionNotFoundError()
	{
		Action vipMissionNotFoundError = this.VipMissionNotFoundError;
		if (vipMissionNotFoundError != null)
		{
			vipMissionNotFoundError();
		}
	}
}

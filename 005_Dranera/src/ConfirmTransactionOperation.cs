using System;
using Dranera.PocketTroopers.Communication;
using Dranera.PocketTroopers.Communication.DataTransferObjects;
using Dranera.Unity.Common.Networking.Rest;

/// <summary>
/// POST of a store receipt for the server to check and credit; the answer is the player's new
/// resources. A receipt the server refuses is reported through ConfirmationRefused.
/// </summary>
public sealed class ConfirmTransactionOperation : AuthorizedOperation<PlayerResourcesEventArgs>
{
    public ConfirmTransactionOperation(IRestClient webClient, IPocketTroopsOperationsFailureHandler operationsFailureHandler, IOffersSynchronizationHandler offersSynchronizationHandler, string url, string receiptData)
        : base(webClient, operationsFailureHandler, offersSynchronizationHandler, url)
    {
        RestRequestType = RequestType.POST;
        Body = Serializer.Serialize(receiptData);
    }

    /// <summary>
    /// The receipt is invalid or was credited before; sending it again cannot succeed.
    /// </summary>
    public event Action<PurchaseConfirmationFailureReason> ConfirmationRefused;

    protected override Type GetResponseOkObjectType()
    {
        return typeof(ResponseOk<IAPPurchaseDTO>);
    }

    protected override PlayerResourcesEventArgs GetSucceededArgs(ResponseOk responseOk)
    {
        var purchaseDTO = ((ResponseOk<IAPPurchaseDTO>)responseOk).Content;

        Logger.Log(string.Format("Process CONFIRM TRANSACTION operation response. Balance: {0}, Skill Points: {1}", purchaseDTO.Balance, purchaseDTO.SkillPoints), LogTag.NETWORKING);

        return new PlayerResourcesEventArgs(purchaseDTO.Balance, purchaseDTO.SkillPoints, purchaseDTO.SoldierXP);
    }

    protected override void ProcessApiError(ResponseError responseError)
    {
        switch (responseError.Code)
        {
            case ApiErrorCode.InvalidPaymentReceipt:
                OnConfirmationRefused(PurchaseConfirmationFailureReason.InvalidPaymentReceipt);
                break;
            case ApiErrorCode.PaymentTransactionExists:
                OnConfirmationRefused(PurchaseConfirmationFailureReason.PaymentTransactionExists);
                break;
            default:
                base.ProcessApiError(responseError);
                break;
        }
    }

    private void OnConfirmationRefused(PurchaseConfirmationFailureReason reason)
    {
        var handler = ConfirmationRefused;
        if (handler != null)
        {
            handler(reason);
        }
    }
}

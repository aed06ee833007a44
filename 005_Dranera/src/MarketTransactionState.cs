/// <summary>
/// State of the request for the store's product list.
/// </summary>
public enum MarketTransactionState
{
    RequestSent,
    Successful,
    Failed
}

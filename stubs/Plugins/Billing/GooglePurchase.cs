// Stand-in for the Prime31 Google IAB plugin: a paid purchase with its receipt (original JSON and signature).
public class GooglePurchase
{
    public string productId;

    public string orderId;

    public string purchaseToken;

    public string originalJson;

    public string signature;
}

// Stand-in for the Prime31 Google IAB plugin: a product's store listing.
public class GoogleSkuInfo
{
    public string productId;

    public string title;

    public string description;

    public string price;

    public string priceCurrencyCode;

    public long priceAmountMicros;
}

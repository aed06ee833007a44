/// <summary>
/// A product as the store lists it: id, title, description, formatted price and currency.
/// </summary>
public sealed class PurchaseRepresentationData
{
    /// <summary>
    /// Values are stored as given, with no checks, so any of them may be null or empty.
    /// </summary>
    public PurchaseRepresentationData(string id, string title, string description, string formatedPrice, string currencySymbol)
    {
        Id = id;
        Title = title;
        Description = description;
        FormatedPrice = formatedPrice;
        CurrencySymbol = currencySymbol;
    }

    public string Id { get; private set; }

    public string Title { get; private set; }

    public string Description { get; private set; }

    public string FormatedPrice { get; private set; }

    public string CurrencySymbol { get; private set; }

    public override string ToString()
    {
        // A null field shows as empty text, because string.Format writes null arguments as empty
        // strings.
        return string.Format("Id: {0}; Title: {1}; Description: {2}; Price: {3}; Currency: {4}", Id, Title, Description, FormatedPrice, CurrencySymbol);
    }
}

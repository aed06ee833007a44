/// <summary>
/// What a price is paid in, besides money.
/// </summary>
public enum PriceType
{
    Money,
    Stars,
    SoldierExperience
}

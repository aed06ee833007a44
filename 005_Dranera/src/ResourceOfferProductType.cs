/// <summary>
/// Size of a resource offer; offers are ordered and coloured by it.
/// </summary>
public enum ResourceOfferProductType
{
    Small,
    Medium,
    Large
}

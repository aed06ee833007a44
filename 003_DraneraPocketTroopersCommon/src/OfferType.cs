/*
 * Names the three kinds of offer: content, resource and special.
 */
namespace Dranera.PocketTroopers.Common
{
    public enum OfferType
    {
        Content = 0,
        Resource = 1,
        Special = 2,
    }
}

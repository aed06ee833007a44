/*
 * Contract that maps a resource product to its content, typed only as object.
 */
namespace Dranera.PocketTroopers.Common
{
    public interface IResourceProductContentProvider
    {
        object GetContent(ResourceProduct resourceProduct);
    }
}

/*
 * Maps a resource product to its granted content as an untyped object.
 */
namespace Dranera.PocketTroopers.Common
{
    public interface IProductContentProvider
    {
        object GetContent(ResourceProduct product);
    }
}

/*
 * Describes a sellable product with an id, texts, a resource type, a Money price that starts at
 * zero, a product type and an untyped Data payload. GetContent hands the product to a
 * caller-supplied provider that produces its content.
 */
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
    public class ResourceProduct
    {
        public ResourceProduct()
        {
            Price = Money.Zero;
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public ResourceType ResourceType { get; set; }

        public Money Price { get; set; }

        public ProductType Type { get; set; }

        public object Data { get; set; }

        public object GetContent(IResourceProductContentProvider contentProvider)
        {
            AssertUtils.NotNull(contentProvider, "contentProvider");
            return contentProvider.GetContent(this);
        }
    }
}

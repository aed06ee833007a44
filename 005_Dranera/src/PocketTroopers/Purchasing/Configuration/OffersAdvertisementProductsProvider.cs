/*
 * Holds the advertisement's title and product list as given; the list reference is stored, not
 * copied, and GetOffersAdvertisementTitle only returns the title.
 */
using System.Collections.Generic;

namespace PocketTroopers.Purchasing.Configuration
{
    /// <summary>
    /// The offers an advertisement shows, with the advertisement's title.
    /// </summary>
    public sealed class OffersAdvertisementProductsProvider
    {
        private readonly string title;

        public OffersAdvertisementProductsProvider(string title, IList<ShopProduct> products)
        {
            this.title = title;
            Products = products;
        }

        public IList<ShopProduct> Products { get; private set; }

        public string GetOffersAdvertisementTitle()
        {
            return title;
        }
    }
}

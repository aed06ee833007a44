/*
 * Hides every view, then gives each product, in list order, the first hidden view whose CanShow
 * accepts the product's runtime type, and activates and initializes that view.
 */
using UnityEngine;

namespace PocketTroopers.Purchasing.Configuration
{
    /// <summary>
    /// Shows the advertised offers, each in the first free view that can show its kind of product.
    /// </summary>
    public sealed class OffersAdvertisementPresenter : MonoBehaviour
    {
        [SerializeField]
        private ShopProductView[] productViews;

        public void ShowView(OffersAdvertisementProductsProvider productsProvider)
        {
            foreach (var productView in productViews)
            {
                // Reset first so views used by an earlier call are free again.
                productView.gameObject.SetActive(false);
            }

            foreach (var product in productsProvider.Products)
            {
                foreach (var productView in productViews)
                {
                    // Being active marks a view as taken; with two products of one type and one
                    // fitting view, the second product is not shown.
                    if (!productView.gameObject.activeSelf && productView.CanShow(product.GetType()))
                    {
                        productView.gameObject.SetActive(true);
                        productView.Initialize(product);
                        break;
                    }
                }
            }
        }

        public void HideView()
        {
            foreach (var productView in productViews)
            {
                productView.gameObject.SetActive(false);
            }
        }
    }
}

/*
 * Shows an offers panel whose title and content come from a products provider. Setup must pass in
 * the provider before Show, since Show reads it for the caption and the presenter view; Hide hides
 * the view before closing.
 */
using PocketTroopers.Purchasing.Configuration;
using UnityEngine;

public class PopupOffersAdvertisement : Popup
{
    [SerializeField]
    private OffersAdvertisementPresenter presenter;

    private OffersAdvertisementProductsProvider productsProvider;

    public override void Show()
    {
        base.Show();
        SetCaption(productsProvider.GetOffersAdvertisementTitle());
        presenter.ShowView(productsProvider);
    }

    public override void Hide()
    {
        presenter.HideView();
        base.Hide();
    }

    public void Setup(OffersAdvertisementProductsProvider productsProvider)
    {
        this.productsProvider = productsProvider;
    }
}

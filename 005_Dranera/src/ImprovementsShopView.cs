using Dranera.Unity.Actions;

/// <summary>
/// This shop view contains products from <see cref="RoomImprovementShopProductView"/> class 
/// </summary>
public sealed class ImprovementsShopView : ShopView
{
    /// <summary>
    /// Starts at 0, so the first show scrolls to the top. Once the scroll runs it becomes null, and
    /// later shows keep the scroll position until the view is updated.
    /// </summary>
    private float? startPosition = 0f;

    /// <summary>
    /// It subscribes on handlers and hides additional info and "maximum level already" textlabel for all products on shop view
    /// </summary>
    protected override void OnShow()
    {
        // Handlers are added on every show and removed on every hide, so they are never added
        // twice.
        this.AddEventHandlers();

        foreach (RoomImprovementShopProductView productView in this.ShopProductViews)
        {
            productView.HideInfo();
        }

        this.SetStartPosition();
    }

    protected override void OnHide()
    {
        this.RemoveEventHandlers();
    }

    /// <summary>
    /// Resetting to 0 makes the next show scroll back to the top after the content changes.
    /// </summary>
    protected override void OnViewUpdated()
    {
        this.startPosition = 0f;
    }

    /// <summary>
    /// When there is startPosition, sets an execution order for some actions after specific time. It needs for showing UI with "recalculated" sizes/etc.
    /// </summary>
    private void SetStartPosition()
    {
        if (this.startPosition.HasValue)
        {
            // Waiting four frames lets the layout settle before scrolling. The position is cleared
            // only after the scroll has used it.
            var actions = new ExecutingAction[]
            {
                new WaitFramesAction(this, 4),
                new FunctionalityAction(() => this.ScrollTo(this.startPosition.Value, true)),
                new FunctionalityAction(() => this.startPosition = null)
            };

            var setupAction = new LinearMultyAction(actions);
            setupAction.Execute();
        }
    }

    /// <summary>
    /// Adds event handler for each product in shop
    /// </summary>
    private void AddEventHandlers()
    {
        foreach (RoomImprovementShopProductView productView in this.ShopProductViews)
        {
            productView.InfoButtonClick += this.ImprovementProductView_InfoButtonClick;
        }
    }

    /// <summary>
    /// Removes event handler for each product in shop
    /// </summary>
    private void RemoveEventHandlers()
    {
        foreach (RoomImprovementShopProductView productView in this.ShopProductViews)
        {
            productView.InfoButtonClick -= this.ImprovementProductView_InfoButtonClick;
        }
    }

    /// <summary>
    /// Hides info for other non-cliked product views. Shows info only for clicked product view.
    /// </summary>
    private void ImprovementProductView_InfoButtonClick(RoomImprovementShopProductView clickedView)
    {
        // Every view here is assumed to be a RoomImprovementShopProductView, and the cast throws for
        // any other type.
        foreach (ShopProductView productView in this.ShopProductViews)
        {
            if (!ReferenceEquals(productView, clickedView))
                ((RoomImprovementShopProductView)productView).HideInfo();
        }
    }
}

using UnityEngine;

/// <summary>
/// Shop product view with a back side holding the product's info; the info button flips the view,
/// and every show starts on the front side.
/// </summary>
public abstract class FlippingShopProductView : ShopProductView
{
    [SerializeField]
    [Tooltip("Game object, responsible for animation of the view sides' flipping.")]
    private ShopProductViewSideFlipping viewFlipping;

    [SerializeField]
    [Tooltip("Button, which triggers flipping of the view sides.")]
    private UIEventButton showInfoButton;

    protected ShopProductViewSideFlipping ViewFlipping
    {
        get { return viewFlipping; }
    }

    protected IHasResources Resources
    {
        get { return GameContext.Game.Player; }
    }

    /// <summary>
    /// Turns the view back to its front side if the info is shown.
    /// </summary>
    public void HideInfo()
    {
        if (!viewFlipping.IsFrontSide)
        {
            viewFlipping.FlipToSide(true);
        }
    }

    protected virtual void Awake()
    {
        showInfoButton.Click += ShowInfoButton_Click;
    }

    protected virtual void OnEnable()
    {
        viewFlipping.SetSide(true);
    }

    private void ShowInfoButton_Click()
    {
        viewFlipping.FlipToSide(!viewFlipping.IsFrontSide);
    }
}

using System.Collections;
using UnityEngine;

/// <summary>
/// Resources purchasing window. Dual camera rendering inited here.
/// </summary>
public class ShopPopup : Popup
{
    [SerializeField]
    protected ResourceShopViewPresenter shopPresenter;

    [SerializeField]
    protected UICamera shopRenderUICameraComponent;

    [SerializeField]
    protected UIPanel scrollListPanel;

    [SerializeField]
    protected TopPanelViewPresenter topPanelPresenter;

    private Camera shopRenderCameraComponent;
    private Camera mainUICamera;
    private PlayerResourceType initialResourceType;
    private int defaultTopPanelDepth;
    private bool wasTopPanelVisible;

    private Camera MainUICamera 
    {
        get 
        {
            if (!mainUICamera)
            {
                // Unity's overloaded ! also treats a destroyed camera as missing, so it is fetched
                // again.
                mainUICamera = Singleton<MainUICamera>.Instance.MainCamera.GetComponent<Camera>();
            }
            
            return mainUICamera;
        }
    }

    private Camera ShopRenderCameraComponent
    {
        get 
        {
            if (!shopRenderCameraComponent)
            {
                shopRenderCameraComponent = shopRenderUICameraComponent.GetComponent<Camera>();
            }

            return shopRenderCameraComponent;
        }
    }

    private Shop Shop { get { return GameContext.Game.Shop; } }

    // Need to reassign depths for panel dudes after shop popup initialization
    /// <summary>
    /// Sets the depth of the ShopPopup.
    /// </summary>
    public override int Depth
    {
        get
        {
            return base.Depth;
        }

        set
        {
            base.Depth = value;
            // The scroll list sits one step above the popup panel so it draws over it.
            scrollListPanel.depth = Depth + 1;
        }
    }

    // Keeps the top panel above the popup while it is active.
    private void Update()
    {
        if (IsActive)
        {
            // Reapplied every frame while open, keeping the top panel above the popup.
            topPanelPresenter.Depth = Depth + 1;
        }
    }

    /// <summary>
    /// Setup the popup for showing.
    /// </summary>    
    public void Setup(PlayerResourceType resourceType)
    {
        // Stored for the next ActivateShopView; if the shop is already open, the list scrolls
        // there now, animated.
        initialResourceType = resourceType;
        
        if (IsActive)
        {
            ScrollShopList(resourceType, instantly: false);
        }
    }

    /// <summary>
    /// Show the popup if the shop is initialized already. 
    /// </summary>
    public override void Show()
    {
        if (IsActive)
        {
            return;
        }

        // Saved before any change so Close can restore it; the early return above keeps a second
        // Show from overwriting it.
        defaultTopPanelDepth = topPanelPresenter.Depth;

        // If purchases are still loading, the popup waits behind the loading dialog.
        if (Shop.ArePurchasesInitialized)
        {
            ActivateShopView();
        }
        else
        {
            StartCoroutine(ShowPopupAfterShopInitialized());
        }
    }

    /// <summary>
    /// Closes the popup with top panel.
    /// </summary>
    public override void Close()
    {
        topPanelPresenter.Depth = defaultTopPanelDepth;

        SwitchUICameras(false);

        if (!wasTopPanelVisible)
        {
            topPanelPresenter.Hide();
        }

        base.Close();
    }
    
    // Sets loading, waits and shows shop popup.
    private IEnumerator ShowPopupAfterShopInitialized()
    {
        ProgressHUDWrapper.Show();

        // Checked once per frame; the popup opens only after purchases are initialized.
        while (!Shop.ArePurchasesInitialized)
        {
            yield return null;
        }

        ProgressHUDWrapper.Hide();

        ActivateShopView();
    }

    // Shows shop popup (top panel and uicameras) and scrolls shopView to initial item(resource bundle).
    private void ActivateShopView()
    {
        // Captured before Show so Close hides the top panel only if it was hidden before.
        wasTopPanelVisible = topPanelPresenter.IsVisible;
        topPanelPresenter.Show();
        SwitchUICameras(true);
        panel.gameObject.SetActive(true);
        // Scrolls instantly on open; Setup scrolls with animation only when the shop is already
        // open.
        ScrollShopList(initialResourceType, instantly: true);

        AnalyticLogger.LogShopOpened();
    }

    // Prepares swithing between ui cameras in depends of argument value.
    private void SwitchUICameras(bool isShopVisible)
    {
        Singleton<MainUICamera>.Instance.MainCamera.enabled = !isShopVisible; // Now we can't do it in MainUICamera, because it's hard to determine depth priorities between sure cameras.
        MainUICamera.enabled = !isShopVisible;
        shopRenderUICameraComponent.enabled = isShopVisible;
        ShopRenderCameraComponent.enabled = isShopVisible;
        // The field is set by the ShopRenderCameraComponent getter on the line above; keep that
        // order.
        UICamera.currentCamera = isShopVisible 
            ? shopRenderCameraComponent 
            : MainUICamera;
    }

    // Scroll the resource bundles list to the specified bundle.
    private void ScrollShopList(PlayerResourceType resourceType, bool instantly)
    {
        shopPresenter.ScrollTo(resourceType, instantly);
    }
}

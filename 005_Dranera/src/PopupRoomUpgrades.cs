using UnityEngine;

/// <summary>
/// Popup for purchasing room upgrades for room game background.
/// </summary>
public class PopupRoomUpgrades : Popup
{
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
            // Unity's overloaded ! also treats a destroyed camera as missing, so it is looked up
            // again.
            if (!mainUICamera)
            {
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

    // Need to reassign depths for panel dudes after popup initialization
    /// <summary>
    /// Sets the depth of the popup.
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

    /// <summary>
    /// Shows the popup with top panel.
    /// </summary>
    public override void Show()
    {
        // Saved so Close can put the top panel back at the depth it had before the popup opened.
        defaultTopPanelDepth = topPanelPresenter.Depth;

        ActivateShopView();
    }

    // Keeps the top panel above the popup while it is active.
    private void Update()
    {
        if (IsActive)
        {
            // Reapplied every frame while open, which keeps the top panel above the popup after
            // any depth change.
            topPanelPresenter.Depth = Depth + 1;
        }
    }

    // Shows the popup (top panel and uicameras).
    private void ActivateShopView()
    {
        topPanelPresenter.Depth = Depth + 1;

        // Read before Show so Close can tell whether the top panel was already visible and hide it
        // only if it was not.
        wasTopPanelVisible = topPanelPresenter.IsVisible;
        topPanelPresenter.Show();
        SwitchUICameras(true);
        panel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Closes the popup with top panel.
    /// </summary>
    public override void Close()
    {
        // Restores the depth saved in Show before the top panel is possibly hidden.
        topPanelPresenter.Depth = defaultTopPanelDepth;
        SwitchUICameras(false);

        if (!wasTopPanelVisible)
        {
            topPanelPresenter.Hide();
        }

        base.Close();
    }

    // Prepares swithing between ui cameras in depends of argument value.
    private void SwitchUICameras(bool isShopVisible)
    {
        Singleton<MainUICamera>.Instance.MainCamera.enabled = !isShopVisible;
        MainUICamera.enabled = !isShopVisible;
        shopRenderUICameraComponent.enabled = isShopVisible;
        ShopRenderCameraComponent.enabled = isShopVisible;
        // The field is filled by the ShopRenderCameraComponent getter on the line above; keep that
        // order.
        UICamera.currentCamera = isShopVisible 
            ? shopRenderCameraComponent 
            : MainUICamera;
    }
}

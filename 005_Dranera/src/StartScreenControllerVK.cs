/*
 * Handles VK authorization on the start screen. If a VK session already exists it logs in
 * silently; otherwise it shows a login view that offers VK login or device login. VK logout or
 * errors bring the view back, and for most errors a popup is shown as well.
 */
using System;
using UnityEngine;

public sealed class StartScreenControllerVK : StartScreenControllerBase
{
    [SerializeField] private VKLoginView view;

    private bool loginRequestSent;

    protected override void Start()
    {
        loginRequestSent = false;
        // Hidden before base.Start shows the loading screen, so the view appears only when
        // ShowLoginVKView is called.
        view.gameObject.SetActive(false);

        base.Start();
    }

    protected override void AddEventHandlers()
    {
        base.AddEventHandlers();

        view.LoginButtonClicked += View_LoginButtonClicked;
        view.NotNowButtonClicked += View_NotNowButtonClicked;

        AuthorizationController.VKAuthorizationController.LoggedOut += AuthorizationController_VkLoggedOut;
        AuthorizationController.VKAuthorizationController.ErrorOccurred += AuthorizationController_VkErrorOccurred;
    }

    protected override void RemoveEventHandlers()
    {
        base.RemoveEventHandlers();

        view.LoginButtonClicked -= View_LoginButtonClicked;
        view.NotNowButtonClicked -= View_NotNowButtonClicked;

        AuthorizationController.VKAuthorizationController.LoggedOut -= AuthorizationController_VkLoggedOut;
        AuthorizationController.VKAuthorizationController.ErrorOccurred -= AuthorizationController_VkErrorOccurred;
    }

    protected override void StartAuthorization()
    {
        // An existing VK session logs in without user input; otherwise the view is shown and the
        // loading screen hidden.
        if (AuthorizationController.VKAuthorizationController.IsLoggedIn)
        {
            AuthorizationController.VKAuthorizationController.Login();
        }
        else
        {
            ShowLoginVKView();
        }
    }

    private void ShowVkErrorPopup()
    {
        var title = Loc.GetTranslation("Social", "AuthTitle");
        var text = Loc.GetTranslation("Social", "SocialErrorMessage");
        var confirm = Loc.GetTranslation("PopupConfirm", "DefaultConfirmButton");

        PopupManager.ShowActionConfirmationDialog(title, text, confirm, null, PopupIcon.Alert, false);
    }

    private void ShowLoginVKView()
    {
        view.gameObject.SetActive(true);
        // Clearing the flag lets the login button send a request again after an error or logout.
        loginRequestSent = false;
        PersistentGenericSingleton<LoadingScreen>.Instance.Hide();
    }

    private void View_LoginButtonClicked()
    {
        // The flag makes repeated taps send only one login request until the view is shown again.
        if (!loginRequestSent)
        {
            PersistentGenericSingleton<LoadingScreen>.Instance.Show();
            AuthorizationController.VKAuthorizationController.Login();
            loginRequestSent = true;
        }
    }

    private void View_NotNowButtonClicked()
    {
        PersistentGenericSingleton<LoadingScreen>.Instance.Show();
        view.gameObject.SetActive(false);
        // Not now skips VK and falls back to logging in with the device.
        AuthorizationController.LoginWithDevice();
    }

    private void AuthorizationController_VkLoggedOut(EventArgs e)
    {
        ShowLoginVKView();
    }

    private void AuthorizationController_VkErrorOccurred(VKErrorEventArgs e)
    {
        ShowLoginVKView();

        // A failed access-token receive only reopens the view; other errors also show the error
        // popup.
        if (e.ErrorType != VKErrorType.AccessTokenReceiveFailed)
        {
            ShowVkErrorPopup();
        }
    }
}

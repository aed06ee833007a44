/*
 * List item with a login button that, once per enable, asks the authorization controller to
 * connect to VK and raises LoginRequestSended. Setup shows or hides a "+prize" label.
 */
using System;
using UnityEngine;

public class VKLoginItemView : UIAlternantBackItemView
{
    public event Action LoginRequestSended;

    [SerializeField]
    private UIEventButton loginButton;

    [SerializeField]
    private UILabel prizeLabel;

    /// <summary>
    /// Stops repeated clicks from sending more connect requests; OnEnable resets it, so each
    /// re-enable allows one more request.
    /// </summary>
    private bool connectRequestSended;

    private AuthorizationController AuthorizationController
    {
        get { return GameContext.Game.AuthorizationController; }
    }

    protected void Start()
    {
        loginButton.Click += LoginButton_Click;
    }

    protected void OnEnable()
    {
        connectRequestSended = false;
    }

    public void Setup(int prizeValue, bool showPrize)
    {
        prizeLabel.gameObject.SetActive(showPrize);
        // The text is set even when the label is hidden, so it is already correct if the label is
        // shown later.
        prizeLabel.text = string.Format("+{0}", prizeValue);
    }

    private void LoginButton_Click()
    {
        if (!connectRequestSended)
        {
            connectRequestSended = true;
            this.AuthorizationController.ConnectToVk();
            OnLoginRequestSended();
        }
    }

    private void OnLoginRequestSended()
    {
        if (LoginRequestSended != null)
        {
            LoginRequestSended();
        }
    }
}

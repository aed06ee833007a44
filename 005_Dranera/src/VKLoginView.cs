/*
 * Login prompt view that re-raises clicks from its VK login and not-now buttons as its own events,
 * and shows the reward for connecting a social account. Start wires the button handlers and fills
 * the prize label.
 */
using System;
using System.Linq;
using UnityEngine;

public class VKLoginView : MonoBehaviour
{
    [SerializeField] protected UITransparentEventButton vkLoginButton;
    [SerializeField] protected UIEventButton notNowButton;
    [SerializeField] protected UILabel prizeLabel;

    public event Action LoginButtonClicked;

    public event Action NotNowButtonClicked;

    protected void Start()
    {
        notNowButton.Click += NotNowButton_Click;
        vkLoginButton.Click += VkLoginButton_Click;

        // Only the first social connection is read; with none the label shows +0.
        var connection = GameContext.Game.Player.SocialConnections.FirstOrDefault();
        var value = 0;
        if (connection != null)
        {
            value = connection.ConnectReward.Real;
        }

        Setup(value);
    }

    public void Setup(int prizeValue)
    {
        // A reward of 50 is shown as "+50".
        prizeLabel.text = string.Format("+{0}", prizeValue);
    }

    private void NotNowButton_Click()
    {
        OnNotNowButtonClicked();
    }

    private void VkLoginButton_Click()
    {
        OnLoginButtonClicked();
    }

    protected virtual void OnLoginButtonClicked()
    {
        // Copying the delegate to a local means an unsubscribe between the null check and the call
        // cannot cause a null invocation.
        var handler = LoginButtonClicked;
        if (handler != null)
        {
            handler();
        }
    }

    protected virtual void OnNotNowButtonClicked()
    {
        var handler = NotNowButtonClicked;
        if (handler != null)
        {
            handler();
        }
    }
}

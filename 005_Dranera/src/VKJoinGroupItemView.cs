/*
 * List item for joining one group. Initialize stores the group id, a click asks SocialConnections
 * to join that group, and a JoinGroup event carrying the same id raises Joined. Start shows the
 * Real part of the configured join reward as the prize.
 */
using System;
using UnityEngine;

public class VKJoinGroupItemView : UIAlternantBackItemView
{
    public event Action Joined;

    [SerializeField]
    protected UIEventButton button;

    [SerializeField]
    protected UILabel prizeLabel;

    /// <summary>
    /// Compared against the id in each JoinGroup event; set through Initialize before the button is
    /// used.
    /// </summary>
    private string id;

    private SocialConnections SocialConnections
    {
        get { return GameContext.Game.Player.SocialConnections; }
    }

    protected void Start()
    {
        button.Click += Button_Click;

        GameConfigProvider configProvider = new GameConfigProvider();
        Dranera.PocketTroopers.Common.Money money = configProvider.GetJoinSocialGroupReward();
        int prize = money.Real;
        Setup(prize);
    }

    protected void OnEnable()
    {
        // Listens only while enabled, so a join reported while the item is disabled does not raise
        // Joined.
        this.SocialConnections.JoinGroup += SocialConnections_JoinGroup;
    }

    protected void OnDisable()
    {
        this.SocialConnections.JoinGroup -= SocialConnections_JoinGroup;
    }

    public void Initialize(string groupId)
    {
        id = groupId;
    }

    private void SocialConnections_JoinGroup(string groupiD)
    {
        if (groupiD == id)
        {
            OnJoined();
        }
    }

    private void Button_Click()
    {
        this.SocialConnections.JoinVKGroup(id);
    }

    protected void OnJoined()
    {
        // Copying the delegate to a local means the null check and the call use the same value.
        Action handler = Joined;
        if (handler != null)
        {
            handler();
        }
    }

    private void Setup(int prizeValue)
    {
        // Example: a prize of 10 shows as "+10".
        prizeLabel.text = string.Format("+{0}", prizeValue);
    }
}

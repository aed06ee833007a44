/*
 * Leaderboard entry that adds a VK avatar and name on top of the base LeaderView. When the
 * view-army button is clicked, it raises ShowArmyClicked with the entry's stats.
 */
using System;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public class VKLeaderView : LeaderView
{
    public event Action<PlayerStats> ShowArmyClicked;

    [SerializeField]
    protected AvatarView avatarView;

    [SerializeField]
    protected UIEventButton viewArmyButton;

    [SerializeField]
    protected UILabel vkNameLabel;

    private SocialConnections SocialConnections
    {
        get { return GameContext.Game.Player.SocialConnections; }
    }

    public UIEventButton ViewArmyButton
    {
        get
        {
            return viewArmyButton;
        }
    }

    protected void Start()
    {
        viewArmyButton.Click += ViewArmyButton_Click;
    }

    public override void Initialize(PlayerStats stats)
    {
        base.Initialize(stats);

        // When the VkId matches no friend found by FindVkFriend, the label shows the localized
        // MyArmyName text and the avatar is left unset.
        VKUser vk = this.SocialConnections.FindVkFriend(stats.VkId);
        if (vk != null)
        {
            avatarView.Initialize(vk.AvatarURL);
            vkNameLabel.text = string.Format("{0} {1}", vk.FirstName, vk.LastName);
        }
        else
        {
            vkNameLabel.text = Loc.GetTranslation("Social", "MyArmyName");
        }
    }

    private void ViewArmyButton_Click()
    {
        // Nothing happens when no listener is attached.
        if (ShowArmyClicked != null)
        {
            ShowArmyClicked(playerStats);
        }
    }
}

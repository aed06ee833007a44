/*
 * Extra shop entry for joining a social group: Initialize shows the real amount of the configured
 * join reward as "+N" and stores the group id, and a click closes the shop popup before the
 * player's social connections join that group.
 */
using Dranera.PocketTroopers.Common;
using UnityEngine;

public class ShopAdditionalItemView : MonoBehaviour
{
    [SerializeField]
    protected UILabel rewardLabel;

    private VKEventListener eventListener;

    public string GroupId { get; private set; }

    public void Initialize(string groupId)
    {
        GameConfigProvider gameConfigProvider = new GameConfigProvider();

        Money reward = gameConfigProvider.GetJoinSocialGroupReward();
        rewardLabel.text = string.Format("+{0}", reward.Real);

        this.GroupId = groupId;
    }

    protected void OnClick()
    {
        ShopPopup popup = PopupManager.GetInstance<ShopPopup>();
        popup.Close();

        this.SocialConnections.JoinVKGroup(GroupId);
    }

    private SocialConnections SocialConnections
    {
        get
        {
            return GameContext.Game.Player.SocialConnections;
        }
    }
}

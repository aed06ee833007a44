/*
 * On start, if the player has a VIP subscription earned in battle, shows the join-VIP popup and
 * collects that subscription once the popup closes.
 */
using UnityEngine;

public sealed class VIPBattleRewardChecker : MonoBehaviour
{
    public VIPBattleRewardChecker()
    {
    }

    private Player Player
    {
        get { return GameContext.Game.Player; }
    }

    // Use this for initialization
    private void Start()
    {
        CheckVIPSubscriptionInBattleReward();
    }

    private void CheckVIPSubscriptionInBattleReward()
    {
        var playerHasVipSubscription = Player.IsVipSubscriptionEarnedInBattle;
        if (!playerHasVipSubscription)
        {
            return;
        }

        var popupJoinVip = PopupManager.GetPopup<PopupJoinVip>();
        popupJoinVip.Closed += Popup_Closed;
        popupJoinVip.Setup(false);
        popupJoinVip.Show();
    }

    private void Popup_Closed(Popup popup)
    {
        // Detaching first means the reward is collected once per popup shown.
        popup.Closed -= Popup_Closed;
        Player.CollectVipSubscriptionFromBattleReward();
    }
}

/*
 * Hosts the end-of-battle reward view with a two-step skip button. A tap while the reward
 * animation runs finishes it, and a tap after it has finished raises Closed. Hide deactivates the
 * whole object.
 */
using System;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public sealed class EndBattleRewardView : MonoBehaviour
{
    public event Action Closed;

    private void Awake()
    {
        skipViewButton.Click += SkipViewButton_Click;
    }

    public void Show(PlayerReward reward)
    {
        this.rewardView.Show(reward, true);
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }

    public void HideStaticElements()
    {
        // Turns off only the two serialized child objects and leaves the reward view and skip
        // button active.
        staticParts.SetActive(false);
        statsRewardPivot.SetActive(false);
    }

    private void SkipViewButton_Click()
    {
        if (!rewardView.IsShowAnimationFinished)
        {
            rewardView.FinishShowing();
        }
        else
        {
            OnClosed();
        }
    }

    private void OnClosed()
    {
        var handler = Closed;
        if (handler != null)
        {
            handler();
        }
    }

    [SerializeField]
    RewardView rewardView;

    [SerializeField]
    UITransparentEventButton skipViewButton;

    [SerializeField]
    GameObject staticParts;

    [SerializeField]
    GameObject statsRewardPivot;
}

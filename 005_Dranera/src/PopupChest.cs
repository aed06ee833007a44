/*
 * A popup that passes rewards to a ChestPresenter for display and has the presenter clean up
 * before the popup hides.
 */
using System.Collections.Generic;

using Dranera.PocketTroopers.Common;

using UnityEngine;

public sealed class PopupChest : Popup
{
    [SerializeField]
    ChestPresenter rewardBoxPresenter;

    public void Setup(IEnumerable<PlayerReward> reward)
    {
        rewardBoxPresenter.ShowRewardBox(reward);
    }

    public override void Hide()
    {
        rewardBoxPresenter.Cleanup();
        base.Hide();
    }
}

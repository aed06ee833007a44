/*
 * Listens to the game's chest rewards for as long as this object exists. For each reward received,
 * it closes the shop popup, shows a popup with the reward contents and then marks the reward
 * collected.
 */
using Dranera.PocketTroopers.Common;
using UnityEngine;

/// <summary>
/// Represents the behaviour of visual chest.
/// </summary>
public class ChestVisualizationController : MonoBehaviour
{
    ChestRewards chestRewards;

    private void Awake()
    {
        chestRewards = GameContext.Game.ChestRewards;
        chestRewards.RewardReceived += ChestRewards_RewardReceived;
    }

    protected void OnDestroy()
    {
        chestRewards.RewardReceived -= ChestRewards_RewardReceived;
    }

    private void ChestRewards_RewardReceived(PlayerRewards reward)
    {
        HideShop();
        PopupManager.ShowChestReward(reward.Rewards);
        reward.Collect();
    }

    private void HideShop()
    {
        PopupManager.HidePopup<PopupShop>();
    }
}

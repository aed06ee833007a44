/*
 * Shows the VK groups popup once per player at startup, when the player is logged into VK, can
 * still join a group and ranks above the first rank.
 */
using Dranera.PocketTroopers.Common;

using Dranera.PocketTroopers.Common.Utils;
using UnityEngine;

public class VKGroupsPopupController : Singleton<VKGroupsPopupController>
{
    private Player player;

    protected override void Awake()
    {
        base.Awake();
        player = GameContext.Game.Player;
    }

    protected void Start()
    {
        TryToShowPopup();
    }

    private bool HasSecondRank
    {
        // Stored as bool text in PlayerPrefs; a missing key reads as false.
        get { return bool.Parse(PlayerPrefs.GetString(HasSecondRankKey, bool.FalseString)); }
    }

    private string HasSecondRankKey
    {
        // The key is per player; for example, id 42 gives "HasSecondRank_42".
        get { return string.Format("{0}_{1}", "HasSecondRank", player.Id); }
    }

    private void TryToShowPopup()
    {
        if (player.SocialConnections.IsLoggedInVK && HasGroupsToJoin() && HasAcquiredSecondRank())
        {
            PopupManager.GetInstance<PopupVKSocial>().Show();
            // Recording the flag after showing makes HasAcquiredSecondRank return false on later
            // starts, so the popup appears only once.
            PlayerPrefs.SetString(HasSecondRankKey, bool.TrueString);
        }
    }

    private bool HasGroupsToJoin()
    {
        return player.SocialConnections.CanJoinVkGamesGroup || player.SocialConnections.CanJoinVkTroopsGroup;
    }

    private bool HasAcquiredSecondRank()
    {
        var rank = PlayerRankUtils.First();
        return PlayerRankUtils.IsLessThan(rank, player.Rank) && !HasSecondRank;
    }
}

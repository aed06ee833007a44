/*
 * A battle setup view that adds a friends-help button to the base view. It shows the button only
 * when the player has at least one social connection, a usable friend-help consumable and a
 * non-empty army. A tap on the button is passed on as FriendsHelpRequested.
 */
using System;
using System.Linq;

using UnityEngine;

public sealed class SetupBattleWithFriendsView : SetupBattleView
{
    public event Action FriendsHelpRequested;

    private SocialConnections SocialConnections
    {
        get
        {
            return GameContext.Game.Player.SocialConnections;
        }
    }

    protected override void Start()
    {
        base.Start();

        friendsHelpButton.Click += OnFriendsHelpButtonTapped;
    }

    private void OnFriendsHelpButtonTapped()
    {
        // Copies the event to a local first, so the delegate cannot become null between the check
        // and the call.
        var handler = FriendsHelpRequested;
        if (null != handler)
        {
            handler();
        }
    }

    protected override BattlePreparationConsumableAction GetConsumable(BattlePreparationMode buttonType)
    {
        // Only FriendHelp is answered here; every other mode goes to the base implementation.
        return (buttonType == BattlePreparationMode.FriendHelp) ? consumables.FriendHelpConsumableAction
                    : base.GetConsumable(buttonType);
    }

    private bool IsTutorialNow()
    {
        // An empty army counts as the tutorial, and the button stays hidden while the army is
        // empty.
        return GameContext.Game.Player.Army.IsEmpty;
    }

    private void EnableFriendsHelpButton(bool enable)
    {
        // Toggles the button's parent object, so whatever shares that parent is hidden along with
        // it.
        friendsHelpButton.transform.parent.gameObject.SetActive(enable);
    }

    private bool CanUserUseFriendHelpConsumableItem()
    {
        var friendHelpConsumable = GetConsumable(BattlePreparationMode.FriendHelp);
        // A null consumable counts as not usable, so the button is hidden rather than throwing an
        // error.
        return (null != friendHelpConsumable) && friendHelpConsumable.CanConsume;
    }

    protected override void UpdateView()
    {
        // All three conditions must hold. For example, a player with friends and a consumable but
        // no soldiers gets no button.
        var canShowFriendsHelpButton = (SocialConnections.Any()
                                        && CanUserUseFriendHelpConsumableItem()
                                        && !IsTutorialNow());
        EnableFriendsHelpButton(canShowFriendsHelpButton);

        // Button visibility is set before the base view refreshes.
        base.UpdateView();
    }
}

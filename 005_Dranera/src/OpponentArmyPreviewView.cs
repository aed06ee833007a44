/*
 * Shows a raid opponent's name, possible reward and difficulty, and relays clicks on the attack,
 * back and reroll buttons as public events. UpdateArmyInfo stores the opponent and fills the
 * widgets. Update then keeps the reroll group's visibility matched to the stored CanReroll every
 * frame until HideView clears it.
 */
using System;

using Dranera.PocketTroopers.Common;

using UnityEngine;

public sealed class OpponentArmyPreviewView : MonoBehaviour
{
    [SerializeField]
    private UIEventButton attackButton;

    [SerializeField]
    private UIEventButton backButton;

    [SerializeField]
    private UIEventButton rerollButton;

    [SerializeField]
    private GameObject rerollButtonGroup;

    [SerializeField]
    private UILabel opponentArmyNameLabel;

    [SerializeField]
    private RewardView rewardView;

    [SerializeField]
    private RepositionController repositionController;

    [SerializeField]
    private DifficultyInfoControl difficultyInfoControl;

    private OpponentData opponentData;

    public event Action AttackButtonClick;

    public event Action BackButtonClick;

    public event Action RerollButtonClick;

    private void Start()
    {
        backButton.Click += BackButton_Click;
        attackButton.Click += AttackButton_Click;

        // The reroll button and its group are optional and are null-checked, while the other
        // serialized references are used unchecked.
        if (rerollButton != null)
        {
            rerollButton.Click += RerollButton_Click;
        }
    }

    private void Update()
    {
        // Comparing against the current state first means SetActive is called only when CanReroll
        // disagrees with the group's visibility.
        if (rerollButtonGroup != null && (opponentData != null && rerollButtonGroup.activeInHierarchy != opponentData.CanReroll))
        {
            rerollButtonGroup.SetActive(opponentData.CanReroll);
        }
    }

    public void UpdateArmyInfo(OpponentData opponentInfo)
    {
        opponentData = opponentInfo;

        var raidOpponentData = opponentInfo.RaidOpponentData;
        var reward = opponentInfo.RaidOpponentData.PossibleReward;

        ShowReward(reward);

        opponentArmyNameLabel.text = raidOpponentData.Name;

        if (rerollButtonGroup != null)
        {
            rerollButtonGroup.SetActive(opponentInfo.CanReroll);
        }

        // The difficulty display compares the player's army from the global GameContext with this
        // opponent.
        difficultyInfoControl.Setup(GameContext.Game.Player.Army, opponentData);
    }

    public void HideView()
    {
        // With no stored data, Update stops adjusting the reroll group, but the widgets keep the
        // last opponent's contents.
        opponentData = null;
    }

    private void ShowReward(PlayerReward reward)
    {
        rewardView.Show(reward, false);
        repositionController.Reposition();
    }

    private void AttackButton_Click()
    {
        OnAttackButtonClick();
    }

    private void BackButton_Click()
    {
        OnBackButtonClick();
    }

    private void RerollButton_Click()
    {
        OnRerollButtonClick();
    }

    private void OnAttackButtonClick()
    {
        // Copying the event to a local before the null check keeps a handler removed in between
        // from causing a null invocation.
        var handler = AttackButtonClick;
        if (handler != null)
        {
            handler();
        }
    }

    private void OnBackButtonClick()
    {
        var handler = BackButtonClick;
        if (handler != null)
        {
            handler();
        }
    }

    private void OnRerollButtonClick()
    {
        var handler = RerollButtonClick;
        if (handler != null)
        {
            handler();
        }
    }
}

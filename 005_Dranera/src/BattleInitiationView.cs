using System;
using UnityEngine;

/// <summary>
/// The attack control under an opponent: its label names the mission type and the button shows
/// only when a battle may start.
/// </summary>
public class BattleInitiationView : MonoBehaviour
{
    [SerializeField]
    private UIEventButton attackButton;

    [SerializeField]
    private UILabel missionTypeLabel;

    public event Action AttackButtonClick;

    private void Awake()
    {
        attackButton.Click += AttackButton_Click;
    }

    public void Show(MissionType missionType, bool canInitiateBattle)
    {
        gameObject.SetActive(true);
        missionTypeLabel.text = missionType.ToString();
        attackButton.gameObject.SetActive(canInitiateBattle);
    }

    private void AttackButton_Click()
    {
        Action handler = AttackButtonClick;
        if (handler != null)
        {
            handler();
        }
    }
}

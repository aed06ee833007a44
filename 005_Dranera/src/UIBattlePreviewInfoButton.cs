using System;
using UnityEngine;

/// <summary>
/// The button of an opponent on the map. Clicked tells which opponent was chosen.
/// </summary>
public class UIBattlePreviewInfoButton : MonoBehaviour
{
    [SerializeField]
    private UIEventButton button;

    [SerializeField]
    private UILabel nameLabel;

    public event Action<BattlePreviewInfoButtonClickedEventArgs> Clicked;

    public string OpponentId { get; private set; }

    private void Awake()
    {
        button.Click += Button_Click;
    }

    public void Setup(string opponentId, string opponentName)
    {
        OpponentId = opponentId;
        nameLabel.text = opponentName;
    }

    private void Button_Click()
    {
        Action<BattlePreviewInfoButtonClickedEventArgs> handler = Clicked;
        if (handler != null)
        {
            handler(new BattlePreviewInfoButtonClickedEventArgs(OpponentId));
        }
    }

    /// <summary>
    /// Tells which opponent's button was clicked.
    /// </summary>
    public class BattlePreviewInfoButtonClickedEventArgs : EventArgs
    {
        public BattlePreviewInfoButtonClickedEventArgs(string opponentId)
        {
            OpponentId = opponentId;
        }

        public string OpponentId { get; private set; }
    }
}

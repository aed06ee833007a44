/*
 * Row in the ranks list. Initialize fills the icon, name, win reward and rating range from a
 * RankData and shows the help button only when asked. Highlight turns on the selected background,
 * and the base class receives this row's two alternating colors. Help clicks are forwarded as
 * HelpButtonClicked while the row is enabled.
 */
using System;
using UnityEngine;

public class RankView : UIAlternantBackItemView
{
    [SerializeField]
    private UISprite rankIcon;
    [SerializeField]
    private UILabel rankNameLabel;
    [SerializeField]
    private UILabel rankBonusLabel;
    [SerializeField]
    private UILabel rankELOLabel;
    [SerializeField]
    private UIEventButton helpEventButton;
    [SerializeField]
    private GameObject backgroundSelected;

    public event Action HelpButtonClicked;
    public void Initialize(RankData rankData, bool helpButton = false)
    {
        // The sprite name is the Rank value as text, so the atlas needs a sprite named after each
        // rank.
        rankIcon.spriteName = rankData.Rank.ToString();
        rankNameLabel.text = rankData.DisplayName;
        // Example: a win reward of 50 shows as "+50".
        rankBonusLabel.text = string.Format("+{0}", rankData.VirtualMoneyRewardWin);
        rankELOLabel.text = rankData.GameRatingRange;
        helpEventButton.gameObject.SetActive(helpButton);
    }

    public void Highlight()
    {
        backgroundSelected.SetActive(true);
    }

    protected override Color32 EvenColor
    {
        get
        {
            return new Color32(69, 64, 50, 255);
        }
    }

    protected override Color32 OddColor
    {
        get
        {
            return new Color32(90, 84, 65, 255);
        }
    }

    /// <summary>
    /// Subscribing here and unsubscribing in OnDisable keeps exactly one handler attached while the
    /// row is enabled.
    /// </summary>
    void OnEnable()
    {
        helpEventButton.Click += HelpButton_Click;
    }

    void OnDisable()
    {
        helpEventButton.Click -= HelpButton_Click;
    }

    private void HelpButton_Click()
    {
        OnHelpButtonClicked();
    }

    private void OnHelpButtonClicked()
    {
        if (HelpButtonClicked != null)
        {
            HelpButtonClicked();
        }
    }
}

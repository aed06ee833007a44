/*
 * Offers joining two VK groups, one row per group, and stays open until neither group can be
 * joined. Show subscribes to the player's join success and failure events, and Close removes them.
 * Both outcomes re-check membership, either closing the popup or re-laying out the remaining rows.
 */
using UnityEngine;

public class PopupVKSocial : PopupWindow
{
    [SerializeField]
    private string VKGroupId;
    [SerializeField]
    private string PTGroupId;
    [SerializeField]
    private UILabel joinVKAwardLabel;
    [SerializeField]
    private UILabel joinPTAwardLabel;
    [SerializeField]
    private UIEventButton joinVKButton;
    [SerializeField]
    private UIEventButton joinPTButton;
    [SerializeField]
    private GameObject joinVK;
    [SerializeField]
    private GameObject joinPT;
    [SerializeField]
    private UIGrid grid;

    private GameConfigProvider config;

    private SocialConnections SocialConnections
    {
        get { return GameContext.Game.Player.SocialConnections; }
    }

    protected void Awake()
    {
        config = new GameConfigProvider();
        // Awake runs before Start, so these config values replace whatever group ids were
        // serialized in the inspector.
        VKGroupId = config.GetVkGamesGroupId();
        PTGroupId = config.GetVkTroopsGroupId();
    }

    protected override void Start()
    {
        base.Start();
        joinPTButton.Click += JoinPTButton_Click;
        joinVKButton.Click += JoinVKButton_Click;
        // Both labels show the same configured reward value, prefixed with a plus sign.
        joinVKAwardLabel.text = "+" + 
            FormatNumberWithDelimiters.GetFormatedDouble(config.GetJoinSocialGroupReward().Real, ',', '.', 3, 2);
        joinPTAwardLabel.text = "+" + 
            FormatNumberWithDelimiters.GetFormatedDouble(config.GetJoinSocialGroupReward().Real, ',', '.', 3, 2);
    }

    public override void Show()
    {
        base.Show();
        SocialConnections.JoinGroup += SocialConnections_JoinGroup;
        SocialConnections.JoinGroupFailed += SocialConnections_JoinGroupFailed;
        SetupView();
    }

    public override void Close()
    {
        SocialConnections.JoinGroup -= SocialConnections_JoinGroup;
        SocialConnections.JoinGroupFailed -= SocialConnections_JoinGroupFailed;
        base.Close();
    }

    private void SetupView()
    {
        joinVK.SetActive(SocialConnections.CanJoinVkGamesGroup);
        joinPT.SetActive(SocialConnections.CanJoinVkTroopsGroup);
        // Re-lays out the grid after the rows' visibility has changed.
        grid.Reposition();
    }

    private void JoinVKButton_Click()
    {
        // Both buttons call the same join method; only the group id passed differs.
        SocialConnections.JoinVKGroup(VKGroupId);
    }

    private void JoinPTButton_Click()
    {
        SocialConnections.JoinVKGroup(PTGroupId);
    }

    private void CheckMembership()
    {
        // The popup closes once both groups are unavailable; otherwise the view is refreshed so
        // that a joined group's row is hidden.
        if (!SocialConnections.CanJoinVkGamesGroup && !SocialConnections.CanJoinVkTroopsGroup)
        {
            Close();
        }
        else
        {
            SetupView();
        }
    }

    private void SocialConnections_JoinGroupFailed()
    {
        CheckMembership();
    }

    private void SocialConnections_JoinGroup(string obj)
    {
        CheckMembership();
    }
}

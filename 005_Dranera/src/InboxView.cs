using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The list of inbox rows, one view per inbox item, made from the prefab of the item's kind. Refresh
/// renumbers the rows still shown; FullRefresh asks for the whole inbox again.
/// </summary>
public class InboxView : MonoBehaviour
{
    [SerializeField]
    private UITable table;

    [SerializeField]
    private FriendHelpInboxItemView friendHelpItemPrefab;

    [SerializeField]
    private LadderResultInboxItemView ladderResultItemPrefab;

    [SerializeField]
    private SocialNetworkInboxItemView socialNetworkLoginItemPrefab;

    [SerializeField]
    private JoinSocialNetworkGroupInboxItemView joinGroupItemPrefab;

    [SerializeField]
    private InviteFriendsInboxItemView inviteFriendsItemPrefab;

    private readonly List<InboxItemView> itemViews = new List<InboxItemView>();

    public event Action FullRefreshRequested;

    public void Clear()
    {
        foreach (var itemView in itemViews)
        {
            Destroy(itemView.gameObject);
        }

        itemViews.Clear();
    }

    public void Add(FriendHelpInboxItem item)
    {
        AddView(friendHelpItemPrefab, item);
    }

    public void Add(LadderResultInboxItem item)
    {
        AddView(ladderResultItemPrefab, item);
    }

    public void Add(SocialNetworkLoginInboxItem item)
    {
        AddView(socialNetworkLoginItemPrefab, item);
    }

    public void Add(JoinGroupInboxItem item, SocialConnection socialConnection)
    {
        var view = CreateView(joinGroupItemPrefab);
        view.Setup(socialConnection);
        view.Initialize(this, item);
    }

    public void Add(InviteFriendsInboxItem item)
    {
        var view = CreateView(inviteFriendsItemPrefab);
        view.Setup();
        view.Initialize(this, item);
    }

    /// <summary>
    /// Numbers the shown rows that take a number from 1 and lays the table out again.
    /// </summary>
    public void Refresh()
    {
        int index = 1;
        foreach (var itemView in itemViews)
        {
            if (itemView.gameObject.activeSelf && itemView.TrySetIndex(index))
            {
                index++;
            }
        }

        table.Reposition();
    }

    public void FullRefresh()
    {
        var handler = FullRefreshRequested;
        if (handler != null)
        {
            handler();
        }
    }

    private void AddView(InboxItemView prefab, InboxItem item)
    {
        CreateView(prefab).Initialize(this, item);
    }

    private T CreateView<T>(T prefab) where T : InboxItemView
    {
        var view = NGUITools.AddChild(table.gameObject, prefab.gameObject).GetComponent<T>();
        itemViews.Add(view);
        return view;
    }
}

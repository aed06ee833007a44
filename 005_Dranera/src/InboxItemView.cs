/*
 * Base for inbox rows. Initialize binds a row to its InboxView and InboxItem and subscribes to the
 * item's Applied event. The row re-raises that event as its own Applied, passing itself.
 * Destroying a row that was initialized calls Clear on its item.
 */
using System;
using UnityEngine;
using Dranera.PocketTroopers.Common.Utils;

public abstract class InboxItemView : UIAlternantBackItemView
{
    private InboxItem inboxItem;

    public event Action<InboxItemView> Applied;

    public bool IsCollectable
    {
        get
        {
            // Reads the bound item, so this is only valid after Initialize.
            return this.inboxItem.IsCollectable;
        }
    }

    protected InboxView InboxView { get; private set; }

    public virtual void Initialize(InboxView inboxView, InboxItem inboxItem)
    {
        AssertUtils.NotNull(inboxView, "inboxView");
        AssertUtils.NotNull(inboxItem, "inboxItem");

        this.InboxView = inboxView;
        this.inboxItem = inboxItem;
        this.inboxItem.Applied += HandleInboxItemApplied;
    }

    public virtual bool TrySetIndex(int index)
    {
        return false;
    }

    protected virtual void HandleInboxItemApplied()
    {
        this.OnApplied(this);
    }

    private void OnDestroy()
    {
        if (this.inboxItem != null)
        {
            this.inboxItem.Clear();
        }
    }

    private void OnApplied(InboxItemView inboxItemView)
    {
        // Copying to a local means a handler removed between the null check and the call cannot
        // cause a null invoke.
        Action<InboxItemView> handler = this.Applied;
        if (handler != null)
        {
            handler(inboxItemView);
        }
    }
}

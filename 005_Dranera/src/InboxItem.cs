/*
 * Base for inbox messages. It wraps the message data, and each subclass does its work in
 * ApplyAction and raises Applied through OnApplied.
 */
using Dranera.PocketTroopers.Common;
using System;

public abstract class InboxItem
{
    protected InboxItem(InboxItemData itemData)
    {
        ItemData = itemData;
    }

    public event Action Applied;

    public bool IsCollectable
    {
        get { return ItemData.IsCollectable; }
    }

    protected InboxItemData ItemData
    {
        get;
        private set;
    }

    public abstract void ApplyAction();

    public virtual void Clear()
    { }

    protected void OnApplied()
    {
        // The local copy keeps the handler from changing between the null check and the call.
        var handler = Applied;
        if (handler != null)
        {
            handler();
        }
    }
}

using System;

/// <summary>
/// The player's inbox messages that are not collected yet.
/// </summary>
public class InboxMessagesReceivedEventArgs : EventArgs
{
    public InboxMessagesReceivedEventArgs(InboxItemData[] messages)
    {
        Messages = messages;
    }

    public InboxItemData[] Messages { get; private set; }
}

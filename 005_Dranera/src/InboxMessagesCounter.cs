/*
 * Holds two counters that SetCounts replaces together and the Take methods lower one at a time;
 * each change raises Changed so listeners can redraw.
 */
using System;

/// <summary>
/// Counts the inbox messages the player has not taken yet, ladder results and social messages
/// apart.
/// </summary>
public class InboxMessagesCounter
{
    public event Action Changed;

    public int LadderMessagesCount { get; private set; }

    public int SocialMessagesCount { get; private set; }

    /// <summary>
    /// Raises Changed even when both new counts equal the old ones.
    /// </summary>
    public void SetCounts(int ladderMessagesCount, int socialMessagesCount)
    {
        LadderMessagesCount = ladderMessagesCount;
        SocialMessagesCount = socialMessagesCount;
        OnChanged();
    }

    public void TakeLadderMessage()
    {
        // At zero nothing changes and no event is raised, so a count never goes below zero.
        if (LadderMessagesCount > 0)
        {
            LadderMessagesCount--;
            OnChanged();
        }
    }

    public void TakeSocialMessage()
    {
        if (SocialMessagesCount > 0)
        {
            SocialMessagesCount--;
            OnChanged();
        }
    }

    private void OnChanged()
    {
        var handler = Changed;
        if (handler != null)
        {
            handler();
        }
    }
}

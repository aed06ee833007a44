// Stand-in for the VK SDK: the answer to a group membership check.
using System;

public class VKGroupMemberEventArgs : EventArgs
{
    public VKGroupMemberEventArgs(int groupId)
    {
        GroupId = groupId;
    }

    public int GroupId { get; private set; }
}

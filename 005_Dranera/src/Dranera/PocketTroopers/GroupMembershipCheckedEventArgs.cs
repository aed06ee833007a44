using System;

namespace Dranera.PocketTroopers
{
    /// <summary>
    /// The answer to a group membership check of a social network.
    /// </summary>
    public class GroupMembershipCheckedEventArgs : EventArgs
    {
        public GroupMembershipCheckedEventArgs(string groupId)
        {
            this.GroupId = groupId;
        }

        public string GroupId { get; private set; }
    }
}

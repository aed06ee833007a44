/*
 * Tracks a player's VK group ids and internal id; lookups use case-sensitive string equality.
 */
using System;
using System.Linq;

public class VKConnectionData
{
    public VKConnectionData(string[] groups, long internalId)
    {
        Groups = groups;
        InternalId = internalId;
    }

    public string[] Groups { get; private set; }

    public long InternalId { get;private set; }

    public bool HasGroup(string groupId)
    {
        return Groups.Contains(groupId);
    }

    public void AddGroup(string newGroupId)
    {
        if (!HasGroup(newGroupId))
        {
            // Builds a new array instead of changing the one passed to the constructor, and skips
            // ids already present.
            Groups = Groups.Concat(new[] { newGroupId }).ToArray();
        }
    }
}

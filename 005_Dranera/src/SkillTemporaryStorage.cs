using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using Dranera.PocketTroopers.Communication.DataTransferObjects;

/// <summary>
/// The skills the arsenal holds for a limited time (rewards not yet collected into a slot), as the
/// server last reported them.
/// </summary>
public class SkillTemporaryStorage
{
    private readonly List<TemporaryItemDTO<SkillData>> items = new List<TemporaryItemDTO<SkillData>>();

    /// <summary>
    /// Replaces the held skills with the server's list.
    /// </summary>
    public void UpdateCollection(IEnumerable<TemporaryItemDTO<SkillData>> temporaryItems)
    {
        this.items.Clear();
        if (temporaryItems != null)
        {
            this.items.AddRange(temporaryItems);
        }
    }
}

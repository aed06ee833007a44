/// <summary>
/// Plain settable inbox entry: id, game rating, VK id, skill-point reward.
/// </summary>
public class InboxRecord
{
    public InboxRecord()
    {
    }

    public string Id { get; set; }

    public int GameRating { get; set; }

    public long VkId { get; set; }

    public int SkillPointsReward { get; set; }
}

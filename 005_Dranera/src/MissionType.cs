/// <summary>
/// The kind of mission an opponent preview belongs to.
/// </summary>
public enum MissionType
{
    Pvp,
    VipDaily
}

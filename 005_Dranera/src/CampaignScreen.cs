/// <summary>
/// The campaign missions screen.
/// </summary>
public class CampaignScreen : MenuScreen
{
}

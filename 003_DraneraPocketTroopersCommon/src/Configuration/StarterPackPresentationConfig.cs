/*
 * Starter-pack shop entry listing its gold, cash-in-gold, skill point and skill contents, and the
 * campaign mission from which it becomes visible.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class StarterPackPresentationConfig : InAppPurchasePresentationConfig
    {
        public int GoldAmount { get; set; }

        public int CashInGoldAmount { get; set; }

        public int SkillPointsAmount { get; set; }

        public int SkillsCount { get; set; }

        public string VisibleFromCampaignMissionId { get; set; }
    }
}

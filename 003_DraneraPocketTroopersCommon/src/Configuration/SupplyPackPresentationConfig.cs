/*
 * Supply-pack shop entry: daily gold over a number of days, extra contents, skill counts per tier,
 * the mission that unlocks it and how long the offer lasts.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    using System;

    public class SupplyPackPresentationConfig : InAppPurchasePresentationConfig
    {
        public int GoldPerDayAmount { get; set; }

        public int DaysCount { get; set; }

        public int CashInGoldAmount { get; set; }

        public int SkillPointsAmount { get; set; }

        public int LegendarySkillsCount { get; set; }

        public int YellowSkillsCount { get; set; }

        public int GreenSkillsCount { get; set; }

        public string VisibleFromCampaignMissionId { get; set; }

        public TimeSpan OfferDuration { get; set; }
    }
}

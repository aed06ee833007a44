/*
 * One soldier level row: experience needed, active skill limit, healing factor, training cap and a
 * recruit price.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SoldierLevelConfig
    {
        public int Level { get; set; }
        
        public int ExperienceRequired { get; set; }

        public int ActiveSkillsLimit { get; set; }

        public double HealingFactor { get; set; }

        public int MaxTrainingNumber { get; set; }

        public int RecruitPriceReal { get; set; }
    }
}

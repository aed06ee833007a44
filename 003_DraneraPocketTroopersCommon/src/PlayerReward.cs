/*
 * Accumulates a game result for a player: rating, Money, skill points, soldier XP, an optional VIP
 * subscription id, an optional soldier class, and groups of skills. AddReward folds another reward
 * in. The numbers are summed, the optional values are overwritten only when the added reward sets
 * them, and skill groups are appended.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common.Utils;

namespace Dranera.PocketTroopers.Common
{
    public class PlayerReward
    {
        public PlayerReward()
        {
            // Starts from zero money so that Money += in AddReward never has a null left operand.
            Money = Common.Money.Zero;
            Skills = new List<IEnumerable<SkillData>>();
            Metadata = new PlayerRewardMeta();
        }

        public int GameRating { get; set; }

        public Money Money { get; set; }

        public int SkillPoints { get; set; }

        public int SoldierXP { get; set; }

        public string VipSubscriptionId { get; set; }

        public SoldierClass? SoldierClass { get; set; }

        public IList<IEnumerable<SkillData>> Skills { get; private set; }

        public PlayerRewardMeta Metadata { get; private set; }

        public void AddReward(PlayerReward reward)
        {
            AssertUtils.NotNull(reward, "reward");

            GameRating += reward.GameRating;
            // Money's + operator returns a new object, so this reward never holds the added
            // reward's Money instance.
            Money += reward.Money;
            SkillPoints += reward.SkillPoints;
            SoldierXP += reward.SoldierXP;

            if (reward.VipSubscriptionId != null)
            {
                VipSubscriptionId = reward.VipSubscriptionId;
            }

            if (reward.SoldierClass.HasValue)
            {
                SoldierClass = reward.SoldierClass;
            }

            foreach (var skillsGroup in reward.Skills)
            {
                // Each group is appended by reference, not copied.
                Skills.Add(skillsGroup);
            }
        }
    }
}

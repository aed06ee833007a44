/*
 * Declares the simulation rules: the experience factor for surviving, fatal wound choice, how many
 * skills are lost, and experience for a kill.
 */
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.GameMechanics {
    public interface ISimulationConfiguration {
        double ExperienceAliveFactor { get; }

        WoundName GetFatalWound(double overdamage, bool isCrit, int soldierLevel, int playerRating, IRandomService randomService);

        int GetLostSkillsCount(int rating, IRandomService randomService);

        int GetExperienceKillReward(int killedSoldierLevel, SoldierClass killedSoldierClass);
    }
}

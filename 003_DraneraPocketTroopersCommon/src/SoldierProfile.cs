/*
 * Holds a soldier's class, full name, genome and initial stats as given to the public constructor.
 * The setters are private, and the private parameterless constructor leaves every property at its
 * default.
 */
namespace Dranera.PocketTroopers.Common
{
    public class SoldierProfile
    {
        public SoldierProfile(SoldierClass soldierClass, FullName fullName, Genome genome, InitialSoldierStats initialStats)
        {
            Class = soldierClass;
            FullName = fullName;
            Genome = genome;
            InitialStats = initialStats;
        }

        private SoldierProfile()
        {
        }

        public SoldierClass Class { get; private set; }

        public FullName FullName { get; private set; }

        public Genome Genome { get; private set; }

        public InitialSoldierStats InitialStats { get; private set; }
    }
}

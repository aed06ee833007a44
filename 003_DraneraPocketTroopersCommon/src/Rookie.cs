namespace Dranera.PocketTroopers.Common
{
    /// <summary>
    /// The parameterless private constructor lets serializers build the object before setting
    /// private properties.
    /// </summary>
    public class Rookie
    {
        public Rookie(int index, SoldierProfile initialProfile)
        {
            Index = index;
            InitialProfile = initialProfile;
        }

        private Rookie()
        {
        }

        public int Index { get; private set; }

        public SoldierProfile InitialProfile { get; private set; }

        /// <summary>
        /// Whether the rookie is a veteran; its recruitment is paid and logged apart.
        /// </summary>
        public bool IsVeteran { get; set; }
    }
}

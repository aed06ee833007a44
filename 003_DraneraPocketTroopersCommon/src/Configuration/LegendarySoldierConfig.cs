/*
 * A legendary soldier of one class: min and max bounds for its level and for its training number,
 * plus a FullName used as its fixed name.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class LegendarySoldierConfig
    {
        public SoldierClass SoldierClass { get; set; }

        public int MinLevel { get; set; }

        public int MaxLevel { get; set; }

        public int MinTrainingNumber { get; set; }

        public int MaxTrainingNumber { get; set; }

        public FullName FixedName { get; set; }
    }
}

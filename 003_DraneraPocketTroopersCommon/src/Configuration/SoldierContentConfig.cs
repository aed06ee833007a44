/*
 * Description text for a soldier, keyed by soldier class and soldier grade.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SoldierContentConfig
    {
        public SoldierClass SoldierClass { get; set; }

        public SoldierGrade SoldierGrade { get; set; }

        public string Description { get; set; }
    }
}

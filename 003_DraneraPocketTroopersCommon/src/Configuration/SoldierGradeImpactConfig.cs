/*
 * Lists the base parameter impact values for one soldier class at one grade. The
 * BaseParameterValueConfig list starts empty and its setter is private.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common.Configuration
{
    public class SoldierGradeImpactConfig
    {
        public SoldierGradeImpactConfig()
        {
            BaseParametersImpact = new List<BaseParameterValueConfig>();
        }

        public SoldierClass SoldierClass { get; set; }

        public SoldierGrade Grade { get; set; }

        public IList<BaseParameterValueConfig> BaseParametersImpact { get; private set; }
    }
}

/*
 * Contract for recruiting settings: the cost of each rookie generation type, and the interval and
 * limit for free generations.
 */
using System;

namespace Dranera.PocketTroopers.Common
{
    public interface IRecruitingFieldConfigurationBase
    {
        Money GetRookieGenerationCost(RookiesGenerationType generationType);

        TimeSpan FreeGenerationCountRefreshInterval { get; }

        int FreeGenerationCountLimit { get; }
    }
}

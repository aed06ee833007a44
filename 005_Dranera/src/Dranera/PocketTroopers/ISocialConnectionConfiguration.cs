/*
 * Exposes read-only configuration: a sequence of group descriptors, one network descriptor and two
 * Money amounts.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers
{
    public interface ISocialConnectionConfiguration
    {
        IEnumerable<SocialNetworkGroupInfo> Groups { get; }

        SocialNetworkInfo SocialNetworkInfo { get; }

        Money JoinGroupReward { get; }

        Money ConnectReward { get; }
    }
}

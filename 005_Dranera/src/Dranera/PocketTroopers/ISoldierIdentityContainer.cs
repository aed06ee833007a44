/*
 * Exposes read-only identity values: an integer Id plus name, class, grade and genome.
 */
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers
{
    public interface ISoldierIdentityContainer
    {
        int Id { get; }

        FullName FullName { get; }

        SoldierClass Class { get; }

        SoldierGrade Grade { get; }

        Genome Genome { get; }
    }
}

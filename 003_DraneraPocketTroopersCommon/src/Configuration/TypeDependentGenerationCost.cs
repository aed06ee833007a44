/*
 * Pairs a Money cost with the rookies generation type it applies to.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class TypeDependentGenerationCost
    {
        public Money Cost { get; set; }

        public RookiesGenerationType GenerationType { get; set; }
    }
}

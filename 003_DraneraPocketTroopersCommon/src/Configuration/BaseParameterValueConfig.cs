/*
 * Pairs one base parameter with its integer value, as a plain settable record.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class BaseParameterValueConfig
    {
        public BaseParameter BaseParameter { get; set; }

        public int Value { get; set; }
    }
}

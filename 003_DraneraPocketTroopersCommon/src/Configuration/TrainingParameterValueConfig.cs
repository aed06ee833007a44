/*
 * Pairs a base parameter with an integer value.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class TrainingParameterValueConfig
    {
        public BaseParameter BaseParameter { get; set; }
        public int Value { get; set; }
    }
}

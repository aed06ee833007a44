/*
 * Base ad reward entry, pairing a name with InitAdvance; the ad reward variants below derive from
 * it.
 */
namespace Dranera.PocketTroopers.Common.Configuration
{
    public class AdRewardConfig
    {
        public AdRewardName Name { get; set; }
        public int InitAdvance { get; set; }
    }
}

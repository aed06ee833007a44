/*
 * Holds two settable counts, one for hats and one for faces.
 */
namespace Dranera.PocketTroopers.Common
{
	public class GenomeConfig
	{
		public int HatsCount { get; set; }

		public int FacesCount { get; set; }
	}
}

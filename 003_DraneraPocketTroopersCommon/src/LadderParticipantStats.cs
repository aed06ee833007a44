/*
 * Holds one ladder participant's id, name, ladder battle count and ladder level.
 */
namespace Dranera.PocketTroopers.Common
{
	public class LadderParticipantStats
	{
		public string PlayerId { get; set; }

		public string PlayerName { get; set; }

		public int LadderBattlesCount { get; set; }

		public int LadderLevel { get; set; }
	}
}

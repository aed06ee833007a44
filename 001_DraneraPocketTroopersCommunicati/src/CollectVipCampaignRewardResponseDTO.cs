/*
 * Extends PlayerResourcesDTO with one PlayerReward and one ArsenalDTO, both plain settable
 * properties without validation.
 */
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
	public class CollectVipCampaignRewardResponseDTO : PlayerResourcesDTO
	{
		public PlayerReward Reward
		{
			get;
			set;
		}

		public ArsenalDTO Arsenal
		{
			get;
			set;
		}
	}
}

/*
 * Holds a sequence of PlayerReward values and a PlayerDTO as plain settable properties, with no
 * logic.
 */
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
	public class BuyChestResponseDTO
	{
		/// <summary>
		/// Nothing initializes this, so it stays null until assigned.
		/// </summary>
		public IEnumerable<PlayerReward> Rewards
		{
			get;
			set;
		}

		public PlayerDTO Player
		{
			get;
			set;
		}
	}
}

/*
 * Pairs a long MissionsVersion with a sequence of MissionSummaryDTO entries, both plain settable
 * properties.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
	public class VipMissionsProgressDTO
	{
		public long MissionsVersion
		{
			get;
			set;
		}

		/// <summary>
		/// Typed as IEnumerable, so consumers can only enumerate it, and it is null unless set.
		/// </summary>
		public IEnumerable<MissionSummaryDTO> Missions
		{
			get;
			set;
		}
	}
}

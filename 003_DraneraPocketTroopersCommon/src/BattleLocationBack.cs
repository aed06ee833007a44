/*
 * Holds a battle location name and a settable sequence of integer segments.
 */
using System.Collections.Generic;

namespace Dranera.PocketTroopers.Common
{
	public class BattleLocationBack
	{
		public BattleLocationBack(BattleLocationName locationName)
		{
			LocationName = locationName;
			Segments = new List<int>();
		}

		/// <summary>
		/// Leaves Segments null, unlike the public constructor.
		/// </summary>
		private BattleLocationBack()
		{		
		}

		public BattleLocationName LocationName { get; set; }

		public IEnumerable<int> Segments { get; set; } 
	}
}

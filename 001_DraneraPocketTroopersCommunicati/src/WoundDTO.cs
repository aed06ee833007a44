/*
 * Pairs a wound's name with its QuickTimer through two plain settable properties.
 */
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
	public class WoundDTO
	{
		public WoundName Name { get; set; }
		public QuickTimer Timer { get; set; }
	}
}

/*
 * Holds a money balance plus skill points and soldier XP; the operation DTOs inherit it.
 */
using Dranera.PocketTroopers.Common;

namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
	public class PlayerResourcesDTO
	{
		public Money Balance { get; set; }
		public int SkillPoints { get; set; }
		public int SoldierXP { get; set; }
	}
}

/*
 * Pairs a skill slot with the resource fields it inherits from PlayerResourcesDTO.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
	public class SkillSlotOperationDTO : PlayerResourcesDTO
	{
		public SkillSlotDTO Slot { get; set; }
	}
}

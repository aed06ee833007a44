/*
 * Pairs a soldier with the resource fields it inherits from PlayerResourcesDTO.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
	public class SoldierOperationDTO : PlayerResourcesDTO
	{
		public SoldierDTO Soldier { get; set; }
	}
}

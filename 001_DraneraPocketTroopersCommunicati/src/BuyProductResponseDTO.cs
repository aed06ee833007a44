/*
 * Extends PlayerResourcesDTO with one settable string, ProductId, and adds no behaviour.
 */
namespace Dranera.PocketTroopers.Communication.DataTransferObjects
{
	public class BuyProductResponseDTO : PlayerResourcesDTO
	{
		public string ProductId
		{
			get;
			set;
		}
	}
}

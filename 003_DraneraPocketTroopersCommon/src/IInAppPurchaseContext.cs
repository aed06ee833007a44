namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Context of an inapp purchase, sent with its confirmation.
	/// </summary>
	public interface IInAppPurchaseContext
	{
	}
}

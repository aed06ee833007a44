namespace Dranera.PocketTroopers.Common
{
	/// <summary>
	/// Inapp purchase context of soldier rookie.
	/// </summary>
	public class InAppPurchaseRookieContext : IInAppPurchaseContext
	{
		/// <summary>
		/// Creates an instance of InAppPurchaseRookieContext.
		/// </summary>
		/// <param name="rookieIndex">The index of rookie.</param>
		public InAppPurchaseRookieContext(int rookieIndex)
		{
			// The index is stored as given, with no range check.
			RookieIndex = rookieIndex;
		}

		/// <summary>
		/// The index of rookie.
		/// </summary>
		public int RookieIndex { get; private set; }
	}
}

/// <summary>
/// Reasons a purchase confirmation failed: unspecified, an invalid receipt, or a transaction that
/// already exists.
/// </summary>
public enum PurchaseConfirmationFailureReason
{
	NotSpecified = 0,
	InvalidPaymentReceipt = 10,
	PaymentTransactionExists = 20
}

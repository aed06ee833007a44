using System;
using System.Collections.Generic;

/// <summary>
/// The platform store: loads the product listings and runs purchase transactions, one at a time.
/// A started transaction stays current until it is closed (consumed) or postponed.
/// </summary>
public interface IPurchaseManager
{
    event Action<string> BillingIsNotSupported;

    event Action PurchasesLoaded;

    event Action<string> PurchasesFailedToBeLoaded;

    event Action<PurchaseTransactionStartedEventArgs> PurchaseTransactionStarted;

    event Action<string> PurchaseTransactionFailed;

    event Action<string> PurchaseTransactionCanceled;

    bool HasPendingTransactions { get; }

    void Initialize();

    void LoadPurchases(string[] purchasesIds);

    IList<PurchaseRepresentationData> GetPurchases();

    void StartPendingPurchaseTransaction();

    void StartPurchaseTransaction(string purchaseId);

    void CloseCurrentPurchaseTransaction();

    void PostponeCurrentPurchaseTransaction();
}

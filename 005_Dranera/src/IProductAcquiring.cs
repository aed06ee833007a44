/*
 * Acquires a product and raises start, success and failure events that pass the acquiring object
 * itself.
 */
using System;

public interface IProductAcquiring
{
    event Action<IProductAcquiring> AcquiringStarted;

    event Action<IProductAcquiring> AcquireSucceeded;

    event Action<IProductAcquiring> AcquireFailed;

    bool CanAcquire();

    void Acquire();
}

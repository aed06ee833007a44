using System;

/// <summary>
/// Declares members, shop product acquiring should implement.
/// </summary>
public interface IShopProductAcquiring
{
	/// <summary>
	/// Event, raised, when acquiring of the product started.
	/// </summary>
	event Action<IShopProductAcquiring> AcquiringStarted;

	/// <summary>
	/// Event, raised, when acquiring of the product succeeded.
	/// </summary>
	event Action<IShopProductAcquiring> AcquireSucceeded;

	/// <summary>
	/// Event, raised, when acquiring of the product failed.
	/// </summary>
	event Action<IShopProductAcquiring> AcquireFailed;

	/// <summary>
	/// Defines if product acquiring is available.
	/// </summary>
	/// <returns>True if product acquiring is available; otherwise, false.</returns>
	bool CanAcquire();

	/// <summary>
	/// Acquires this instance.
	/// </summary>
	void Acquire();
}

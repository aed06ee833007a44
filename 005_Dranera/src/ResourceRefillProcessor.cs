/*
 * Buys an amount of a resource from the shop and runs one callback when the shop reports that
 * purchase as refilled. Set the callback before Execute, because a matching event invokes it
 * without a null check. After the match the processor detaches itself from the shop.
 */
using System;

public class ResourceRefillProcessor : IDisposable
{
	private readonly Shop shop;
	private readonly PlayerResourceType resource;
	private readonly int amount;
	
	private Action onResourceBought;
	private int operationId;

	public ResourceRefillProcessor(Shop shop, PlayerResourceType resource, int amount)
	{
		this.shop = shop;
		this.resource = resource;
		this.amount = amount;
	}

	public void SetResourceRefilledEventHandler(Action resourceRefilledEventHandler)
	{
		onResourceBought = resourceRefilledEventHandler;
	}

	/// <summary>
	/// Subscribes before the purchase starts and keeps the returned id to match against refill
	/// events.
	/// </summary>
	public void Execute()
	{
		shop.ResourceRefilled += Shop_ResourceRefilled;
		operationId = shop.BuyResource(resource, amount);
	}

	private void Shop_ResourceRefilled(ResourceRefilledEventArgs e)
	{
		// Refill events from other purchases carry other ids and are ignored.
		if (operationId == e.RefillPurchaseId)
		{
			onResourceBought();
			Dispose();
		}
	}

	public void Dispose()
	{
		shop.ResourceRefilled -= Shop_ResourceRefilled;
		onResourceBought = null;
	}
}

/*
 * Remembers, per player, which shop products have already been seen, so the shop can flag new
 * arrivals. Markers pair a player id, a product identity and a seen flag, and live in one
 * in-memory list. The list is loaded as JSON from the PlayerPrefs key ShopNewArrivals and written
 * back when a level loads, the application pauses or it quits. Marking a product also drops the
 * player's markers for products it replaces, such as lower levels of the same room improvement.
 * Lookups match identities by value through ShopProductIdentity equality, only among the current
 * player's markers.
 */
using System;
using System.Collections.Generic;
using Dranera.PocketTroopers.Common;
using UnityEngine;

public sealed class ShopProductsNewArrivalsStorage : LazyPersistentSingleton<ShopProductsNewArrivalsStorage>
{
	private sealed class ShopProductNewArrivalSeenMarker
	{
		public string PlayerId { get; private set; }

		public ShopProductIdentity ProductIdentity { get; private set; }

		public bool IsSeen { get; private set; }

		public ShopProductNewArrivalSeenMarker(string playerId, ShopProductIdentity productIdentity, bool isSeen)
		{
			PlayerId = playerId;
			ProductIdentity = productIdentity;
			IsSeen = isSeen;
		}
	}

	/// <summary>
	/// Loaded in Awake; the property also loads it on first use if Awake has not run.
	/// </summary>
	private List<ShopProductNewArrivalSeenMarker> productMarkers;

	private readonly JSONSerializer serializer = new JSONSerializer();

	private List<ShopProductNewArrivalSeenMarker> ProductMarkers
	{
		get
		{
			if (productMarkers == null)
			{
				productMarkers = LoadNewArrivalsList();
			}
			return productMarkers;
		}
	}

	private void Awake()
	{
		productMarkers = LoadNewArrivalsList();
	}

	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("StyleCop.CSharp.OrderingRules", "SA1202:ElementsMustBeOrderedByAccess", Justification = "Unity event.")]
	private void OnLevelWasLoaded(int levelIndex)
	{
		Store();
	}

	/// <summary>
	/// Only pausing saves; resuming does nothing.
	/// </summary>
	private void OnApplicationPause(bool isPaused)
	{
		if (isPaused)
		{
			Store();
		}
	}

	protected override void OnApplicationQuit()
	{
		base.OnApplicationQuit();
		Store();
	}

	/// <summary>
	/// A product with no marker for the current player counts as new, as does one marked unseen.
	/// </summary>
	public bool IsNewArrival(ShopProductIdentity identity)
	{
		ShopProductNewArrivalSeenMarker marker = GetMarker(identity);
		return marker == null || !marker.IsSeen;
	}

	public void SetAsNewArrival(ShopProductIdentity identity)
	{
		// Only products with no marker yet for this player are marked, so a product already seen
		// is not flagged as new again.
		if (!IsStored(identity))
		{
			RemoveMarker(identity);
			RemoveReplacedProducts(identity);
			AddMarker(identity, asAlreadySeen: false);
		}
	}

	/// <summary>
	/// Replaces any existing marker with a seen one, and creates it if missing.
	/// </summary>
	public void SetAsNotNewArrival(ShopProductIdentity identity)
	{
		RemoveMarker(identity);
		RemoveReplacedProducts(identity);
		AddMarker(identity, asAlreadySeen: true);
	}

	private bool IsStored(ShopProductIdentity identity)
	{
		string playerId = GetPlayerId();
		return ProductMarkers.Exists((ShopProductNewArrivalSeenMarker marker) => marker.ProductIdentity == identity && marker.PlayerId == playerId);
	}

	private void AddMarker(ShopProductIdentity identity, bool asAlreadySeen)
	{
		if (identity != null)
		{
			string playerId = GetPlayerId();
			ShopProductNewArrivalSeenMarker item = new ShopProductNewArrivalSeenMarker(playerId, identity, asAlreadySeen);
			ProductMarkers.Add(item);
		}
	}

	private void RemoveMarker(ShopProductIdentity identity)
	{
		if (identity != null)
		{
			ShopProductNewArrivalSeenMarker marker = GetMarker(identity);
			if (marker != null)
			{
				ProductMarkers.Remove(marker);
			}
		}
	}

	private void RemoveReplacedProducts(ShopProductIdentity identity)
	{
		if (identity == null)
		{
			return;
		}
		// Replaced markers are gathered first and removed afterwards, since removing from a List
		// during foreach throws; for example, marking level 3 of an improvement removes this
		// player's level 1 and 2 markers.
		List<ShopProductNewArrivalSeenMarker> replacedMarkers = new List<ShopProductNewArrivalSeenMarker>(ProductMarkers.Count);
		foreach (ShopProductNewArrivalSeenMarker productMarker in ProductMarkers)
		{
			bool isPlayersMarker = productMarker.PlayerId == GetPlayerId();
			if (isPlayersMarker && identity.IsReplace(productMarker.ProductIdentity))
			{
				replacedMarkers.Add(productMarker);
			}
		}
		foreach (ShopProductNewArrivalSeenMarker item in replacedMarkers)
		{
			ProductMarkers.Remove(item);
		}
	}

	private ShopProductNewArrivalSeenMarker GetMarker(ShopProductIdentity identity)
	{
		string playerId = GetPlayerId();
		// Returns the first match for this player, or null.
		return ProductMarkers.Find((ShopProductNewArrivalSeenMarker marker) => marker.ProductIdentity == identity && marker.PlayerId == playerId);
	}

	private List<ShopProductNewArrivalSeenMarker> LoadNewArrivalsList()
	{
		string serializedMarkers = PlayerPrefs.GetString("ShopNewArrivals", string.Empty);
		// Missing or empty data, a null result and a failed deserialization all give an empty
		// list.
		if (!string.IsNullOrEmpty(serializedMarkers))
		{
			List<ShopProductNewArrivalSeenMarker> markers = DeserializeNewArrivalsList(serializedMarkers);
			if (markers != null)
			{
				return markers;
			}
		}
		return new List<ShopProductNewArrivalSeenMarker>();
	}

	private List<ShopProductNewArrivalSeenMarker> DeserializeNewArrivalsList(string newArrivalsListSerialized)
	{
		try
		{
			return serializer.Deserialize<List<ShopProductNewArrivalSeenMarker>>(newArrivalsListSerialized);
		}
		catch (global::System.Runtime.Serialization.SerializationException ex)
		{
			Logger.LogError($"Exception while deserializing the list of shop's new arrivals: {ex.Message}");
			return new List<ShopProductNewArrivalSeenMarker>();
		}
	}

	private void Store()
	{
		string value = SerializeNewArrivalsList(ProductMarkers);
		PlayerPrefs.SetString("ShopNewArrivals", value);
		PlayerPrefs.Save();
	}

	private string SerializeNewArrivalsList(List<ShopProductNewArrivalSeenMarker> productsIds)
	{
		try
		{
			return serializer.Serialize((object)productsIds);
		}
		catch (global::System.Runtime.Serialization.SerializationException ex)
		{
			Logger.LogError($"Exception while serializing the list of shop's new arrivals: {ex.Message}");
			// An empty string is stored, which the next load reads as no markers.
			return string.Empty;
		}
	}

	private string GetPlayerId()
	{
		// Markers are keyed by the player currently set in GameContext.
		return GameContext.Game.Player.Id;
	}
}

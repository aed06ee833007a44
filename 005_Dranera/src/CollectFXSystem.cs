/*
 * Generic base for reward-collection effects: on Awake it builds a pool of the chosen effect
 * prefab, and subclasses borrow instances parented to this transform and return them when
 * finished.
 */
using System.Collections.Generic;
using UnityEngine;

public class CollectFXSystem<T> : MonoBehaviour where T : CollectFX
{
	[SerializeField]
	private CollectFXSettings fxSettings;

	[SerializeField]
	private T collectFXPrefab;

	[SerializeField]
	private Transform fxPoolRoot;

	private ObjectPool<T> collectFXPool;

	protected CollectFXSettings FXSettings
	{
		get
		{
			return fxSettings;
		}
	}

	private void Awake()
	{
		collectFXPool = new ObjectPool<T>(collectFXPrefab, fxPoolRoot);
	}

	/// <summary>
	/// Takes count objects from the pool at once; zero yields an empty array and a negative count
	/// throws when the array is created.
	/// </summary>
	protected IEnumerable<T> GetFXObjects(int count)
	{
		T[] fxObjects = new T[count];
		for (int i = 0; i < count; i++)
		{
			fxObjects[i] = collectFXPool.GetObject(base.transform);
		}
		return fxObjects;
	}

	protected T GetFXObject()
	{
		return collectFXPool.GetObject(base.transform);
	}

	protected void ReturnFXToPool(T fx)
	{
		collectFXPool.PlaceToPool(fx);
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps inactive copies of one prefab under a root. GetObject reuses a free copy or makes one.
/// </summary>
public class ObjectPool<T> where T : Component
{
    private readonly T prefab;

    private readonly Transform root;

    private readonly Stack<T> freeObjects = new Stack<T>();

    public ObjectPool(T prefab, Transform root)
    {
        this.prefab = prefab;
        this.root = root;
    }

    public T GetObject(Transform parent)
    {
        T pooledObject = this.freeObjects.Count > 0 ? this.freeObjects.Pop() : Object.Instantiate(this.prefab);
        pooledObject.transform.parent = parent;
        pooledObject.gameObject.SetActive(true);
        return pooledObject;
    }

    public void PlaceToPool(T pooledObject)
    {
        pooledObject.gameObject.SetActive(false);
        pooledObject.transform.parent = this.root;
        this.freeObjects.Push(pooledObject);
    }
}

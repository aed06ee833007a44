/*
 * Pre-makes Count copies of each item's prefab and parks them inactive under root, with one stack
 * of free copies per prefab name. GetObject pops a free copy, or instantiates one when the stack
 * is empty, and activates it. PutObject deactivates a copy, moves it under root and pushes it on
 * the stack named by its Key. CreateObject sets that Key, so only copies made by this pool can be
 * put back.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps inactive copies of several prefabs under a root and hands them out by prefab name. A copy
/// is made when none is free.
/// </summary>
public class CacheObjectsPool
{
    private readonly Transform root;

    private readonly Dictionary<string, CacheObject> prefabs = new Dictionary<string, CacheObject>();

    private readonly Dictionary<string, Stack<CacheObject>> freeObjects = new Dictionary<string, Stack<CacheObject>>();

    public CacheObjectsPool(Transform root, PoolItem[] items)
    {
        this.root = root;
        foreach (var item in items)
        {
            string key = item.Prefab.name;
            // Items that share a prefab name overwrite each other: the later item's prefab and
            // empty stack replace the earlier ones.
            this.prefabs[key] = item.Prefab;
            this.freeObjects[key] = new Stack<CacheObject>();
            for (int i = 0; i < item.Count; i++)
            {
                this.PutObject(this.CreateObject(key));
            }
        }
    }

    public CacheObject GetObject(string key)
    {
        // An unknown key throws KeyNotFoundException.
        Stack<CacheObject> free = this.freeObjects[key];
        CacheObject cacheObject = free.Count > 0 ? free.Pop() : this.CreateObject(key);
        cacheObject.gameObject.SetActive(true);
        return cacheObject;
    }

    public void PutObject(CacheObject cacheObject)
    {
        cacheObject.gameObject.SetActive(false);
        cacheObject.transform.parent = this.root;
        // Putting the same copy back twice pushes it twice, so it could then be handed out twice.
        this.freeObjects[cacheObject.Key].Push(cacheObject);
    }

    private CacheObject CreateObject(string key)
    {
        CacheObject cacheObject = Object.Instantiate(this.prefabs[key]);
        cacheObject.Key = key;
        return cacheObject;
    }
}

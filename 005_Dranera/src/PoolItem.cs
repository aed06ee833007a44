using System;

/// <summary>
/// A prefab for a CacheObjectsPool and how many copies the pool makes of it up front. The pool
/// hands copies out by the prefab's name.
/// </summary>
[Serializable]
public class PoolItem
{
    public CacheObject Prefab;

    public int Count;
}

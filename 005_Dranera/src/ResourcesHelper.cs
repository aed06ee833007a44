using System;
using UnityEngine;

/// <summary>
/// Loads assets from the client's Resources. The asynchronous loads complete at once.
/// </summary>
public class ResourcesHelper : IResourceHelper
{
    public GameObject LoadPrefab(string path)
    {
        return Resources.Load(path) as GameObject;
    }

    public void LoadPrefabAsync(string path, Action<GameObject> completeCallback)
    {
        completeCallback(LoadPrefab(path));
    }

    public Texture LoadTexture(string path)
    {
        return Resources.Load(path) as Texture;
    }

    public void LoadTextureAsync(string path, Action<Texture> completeCallback)
    {
        completeCallback(LoadTexture(path));
    }

    public Material LoadMaterial(string path)
    {
        return Resources.Load(path) as Material;
    }

    public void LoadMaterialAsync(string path, Action<Material> completeCallback)
    {
        completeCallback(LoadMaterial(path));
    }

    /// <summary>
    /// Nothing is cached here; the engine keeps what it loaded.
    /// </summary>
    public void ClearResourcesCache()
    {
    }
}

/*
 * Loads prefabs, textures and materials by path, each synchronously or with a completion callback,
 * and can clear its resource cache.
 */
using System;
using UnityEngine;

public interface IResourceHelper
{
    GameObject LoadPrefab(string path);

    void LoadPrefabAsync(string path, Action<GameObject> completeCallback);

    Texture LoadTexture(string path);

    void LoadTextureAsync(string path, Action<Texture> completeCallback);

    Material LoadMaterial(string path);

    void LoadMaterialAsync(string path, Action<Material> completeCallback);

    void ClearResourcesCache();
}

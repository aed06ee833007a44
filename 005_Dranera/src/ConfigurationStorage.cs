using System;
using UnityEngine;

/// <summary>
/// Keeps a versioned source object (what the server sent) in PlayerPrefs under a key, and the
/// entity the client builds from it. Until a source is stored, ConfigVersion is the invalid version
/// given to the constructor and the storage is not ready to use.
/// </summary>
/// <typeparam name="TSource">What the server sends.</typeparam>
/// <typeparam name="TEntity">What the client builds from it.</typeparam>
/// <typeparam name="TVersion">The version of the source.</typeparam>
public abstract class ConfigurationStorage<TSource, TEntity, TVersion>
    where TSource : class
    where TEntity : class
{
    private readonly string storageKey;
    private readonly JSONSerializer serializer = new JSONSerializer();
    private TEntity entity;

    protected ConfigurationStorage(TVersion invalidVersion, string storageKey)
    {
        this.storageKey = storageKey;
        ConfigVersion = invalidVersion;
        LoadConfiguration();
    }

    /// <summary>
    /// Raised after a new source is stored.
    /// </summary>
    public event Action DataChanged;

    public TVersion ConfigVersion { get; private set; }

    public bool IsReadyToUse
    {
        get { return Source != null; }
    }

    public TSource Source { get; private set; }

    /// <summary>
    /// Built from the source on first read after each store.
    /// </summary>
    public TEntity Entity
    {
        get
        {
            if (entity == null && Source != null)
            {
                entity = InitializeEntity(Source);
            }

            return entity;
        }
    }

    public void StoreConfiguration(TSource source)
    {
        Source = source;
        ConfigVersion = GetSourceVersion(source);
        entity = null;

        PlayerPrefs.SetString(storageKey, serializer.Serialize(source));
        PlayerPrefs.Save();

        var handler = DataChanged;
        if (handler != null)
        {
            handler();
        }
    }

    protected abstract TEntity InitializeEntity(TSource source);

    protected abstract TVersion GetSourceVersion(TSource source);

    private void LoadConfiguration()
    {
        string text = PlayerPrefs.GetString(storageKey, string.Empty);
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        Source = serializer.Deserialize<TSource>(text);
        ConfigVersion = GetSourceVersion(Source);
    }
}

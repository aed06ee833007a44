using UnityEngine;

/// <summary>
/// A MonoBehaviour that outlives scene loads and exists once. Instance takes the one among the
/// loaded objects, or creates it on a new GameObject. A second one destroys its GameObject when it
/// wakes.
/// </summary>
public abstract class PersistentGenericSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }

            return instance;
        }
    }

    protected virtual void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }

        instance = this as T;
        DontDestroyOnLoad(gameObject);
    }
}

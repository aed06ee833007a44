using UnityEngine;

/// <summary>
/// A MonoBehaviour that lives in a scene once. Instance is the one that woke last, or else the one
/// found among the loaded objects; it is null when the scene has none.
/// </summary>
public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = (T)FindObjectOfType(typeof(T));
            }

            return instance;
        }
    }

    protected virtual void Awake()
    {
        instance = this as T;
    }
}

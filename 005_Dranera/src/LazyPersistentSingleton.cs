using UnityEngine;

/// <summary>
/// A MonoBehaviour that is created on a new GameObject the first time Instance is read, and then
/// outlives scene loads. Once the application quits, Instance creates nothing more and stays null
/// after the object is gone.
/// </summary>
public abstract class LazyPersistentSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    private static bool isApplicationQuitting;

    public static T Instance
    {
        get
        {
            if (instance == null && !isApplicationQuitting)
            {
                var singletonObject = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(singletonObject);
                instance = singletonObject.AddComponent<T>();
            }

            return instance;
        }
    }

    protected virtual void OnApplicationQuit()
    {
        isApplicationQuitting = true;
    }
}

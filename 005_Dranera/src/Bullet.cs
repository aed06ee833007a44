using UnityEngine;

/// <summary>
/// A thrown or fired object of a weapon launcher. It removes itself LifeTime seconds after it
/// appears, unless it is kept alive.
/// </summary>
public class Bullet : MonoBehaviour
{
    [SerializeField]
    protected bool keepAlive;

    [SerializeField]
    private float lifeTime = 3f;

    public float LifeTime
    {
        get { return lifeTime; }
    }

    protected virtual void Start()
    {
        if (!keepAlive)
        {
            Destroy(gameObject, LifeTime);
        }
    }
}

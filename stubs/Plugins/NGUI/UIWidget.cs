// Stand-in for the NGUI plugin: a widget holding its colour, alpha and size; widgets are centred on their transform.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;

    public int width = 100;

    private int height = 100;

    public float alpha
    {
        get
        {
            return color.a;
        }

        set
        {
            Color c = color;
            c.a = value;
            color = c;
        }
    }

    public Transform cachedTransform
    {
        get { return transform; }
    }

    internal int Height
    {
        get { return height; }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    /// <summary>
    /// Nothing is drawn here, so there is nothing to refresh.
    /// </summary>
    public void Update()
    {
    }

    /// <summary>
    /// Snaps the widget to whole units and drops any scale set on it.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
        Transform t = transform;
        Vector3 position = t.localPosition;
        t.localPosition = new Vector3(Mathf.Round(position.x), Mathf.Round(position.y), Mathf.Round(position.z));
        t.localScale = Vector3.one;
    }
}

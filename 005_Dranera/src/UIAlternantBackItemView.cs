using UnityEngine;

/// <summary>
/// A list row whose background alternates between the even and the odd colour.
/// </summary>
public class UIAlternantBackItemView : MonoBehaviour
{
    [SerializeField]
    private UISprite background;

    [SerializeField]
    private Color32 evenColor;

    [SerializeField]
    private Color32 oddColor;

    private bool isEven;

    public bool IsEven
    {
        get
        {
            return isEven;
        }

        set
        {
            isEven = value;
            background.color = isEven ? EvenColor : OddColor;
        }
    }

    protected virtual Color32 EvenColor
    {
        get { return evenColor; }
    }

    protected virtual Color32 OddColor
    {
        get { return oddColor; }
    }
}

using UnityEngine;

/// <summary>
/// A view with a front and a back side; Flip turns it over.
/// </summary>
public class ViewFlipping : MonoBehaviour
{
    [SerializeField]
    private GameObject frontSide;

    [SerializeField]
    private GameObject backSide;

    private bool isFrontSide = true;

    public bool IsFrontSide
    {
        get { return isFrontSide; }
    }

    public void Flip()
    {
        isFrontSide = !isFrontSide;
        frontSide.SetActive(isFrontSide);
        backSide.SetActive(!isFrontSide);
    }
}

/*
 * A reward plate that flips open when a finger taps or drags over its collider and then raises
 * Opened. Once it is open, later taps on it call the popup opener given to Setup. The camera from
 * SetCamera and the raycaster from Awake are both used for every hit test. The gesture handlers
 * are attached in OnEnable and removed in OnDisable, so a disabled plate ignores input.
 */
using UnityEngine;

[SelectionBase]
public class ChestPlateView : MonoBehaviour
{
    [SerializeField] 
    private GameObject rotatingPivot;

    [SerializeField] 
    private SpriteMesh rewardBackground;
    [SerializeField] 
    private SpriteMesh rewardIcon;
    [SerializeField] 
    private float openingTime = 0.5f;

    private InteractiveObjectRaycaster raycaster;
    private Collider myCollider;
    private bool isOpened;
    private IInfoPopupOpener opener;
    private Camera cam;

    public event System.Action Opened;

    private void Awake()
    {
        // If no raycaster instance exists, InteractsWithMe always returns false and the plate can
        // never open.
        raycaster = InteractiveObjectRaycaster.Instance;
        myCollider = GetComponent<Collider>();
    }

    private void OnEnable()
    {
        FingerGestures.OnFingerTap += FingerGestures_OnFingerTap;
        FingerGestures.OnFingerMove += FingerGestures_OnFingerMove;
    }

    private void OnDisable()
    {
        FingerGestures.OnFingerTap -= FingerGestures_OnFingerTap;
        FingerGestures.OnFingerMove -= FingerGestures_OnFingerMove;
    }

    public void Setup(string iconName, string iconBackground, IInfoPopupOpener opener)
    {
        this.opener = opener;
        rewardIcon.SetSprite(iconName);
        rewardBackground.SetSprite(iconBackground);
    }

    public void SetCamera(Camera camera)
    {
        cam = camera;
    }

    private void FingerGestures_OnFingerMove(int fingerIndex, Vector2 fingerPos)
    {
        // A drag across the closed plate opens it, but a drag never opens the info popup. Moves
        // are ignored once the plate is open.
        if (isOpened || !InteractsWithMe(fingerPos))
        {
            return;
        }

        OpenPlate();
    }

    private void FingerGestures_OnFingerTap(int fingerIndex, Vector2 fingerPos, int tapCount)
    {
        // The first tap only opens the plate. The info popup needs a second tap, and only if an
        // opener was set.
        if (!isOpened)
        {
            if (InteractsWithMe(fingerPos))
            {
                OpenPlate();
            }
        }
        else if (opener != null && InteractsWithMe(fingerPos))
        {
            opener.Open();
        }
    }

    private void OpenPlate()
    {
        // The flag is set before the tween so gestures during the rotation cannot start it again.
        // Nothing resets it.
        isOpened = true;

        // Turns the pivot to 180 degrees around Y over openingTime seconds, showing the reward
        // side.
        TweenRotation.Begin(rotatingPivot, openingTime, Quaternion.Euler(0f, 180f, 0f));

        OnOpened();
    }

    private bool InteractsWithMe(Vector2 fingerPos)
    {
        if (raycaster)
        {
            RaycastHit interactionInfo;
            return raycaster.IsInteractWith(cam, myCollider, fingerPos, out interactionInfo);
        }

        return false;
    }

    private void OnOpened()
    {
        if (Opened != null)
        {
            Opened();
        }
    }
}

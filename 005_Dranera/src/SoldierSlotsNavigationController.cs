using UnityEngine;

/// <summary>
/// Turns the military base camera to the slot of a soldier.
/// </summary>
public class SoldierSlotsNavigationController : MonoBehaviour
{
    [SerializeField]
    private Camera cam;

    [SerializeField]
    private float cameraTweenDuration = 0.5f;

    /// <summary>
    /// An instant focus puts the camera there at once; the slot takes taps only when it is left
    /// interactive.
    /// </summary>
    public void FocusOnSoldier(Soldier soldier, bool isInstant, bool isSlotInteractive)
    {
        SoldierSlot slot = Singleton<SoldierSlotsController>.Instance.GetSlotWithSoldier(soldier.Id);
        if (slot == null)
        {
            return;
        }

        slot.IsInteractive = isSlotInteractive;
        TweenTransform.Begin(cam.gameObject, isInstant ? 0f : cameraTweenDuration, cam.transform, slot.CameraPivot);
    }
}

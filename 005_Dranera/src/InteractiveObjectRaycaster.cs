using System.Linq;
using UnityEngine;

/// <summary>
/// Tells which collider a screen position points at through a camera. An object is hit when the
/// ray meets its collider and no other enabled collider is nearer, unless the overlay mode lets
/// it count behind others.
/// </summary>
public class InteractiveObjectRaycaster : LazyPersistentSingleton<InteractiveObjectRaycaster>
{
    public bool IsInteractWith(Camera cam, Collider target, Vector2 screenPosition, out RaycastHit hit)
    {
        return IsInteractWith(cam, target, screenPosition, out hit, false);
    }

    public bool IsInteractWith(Camera cam, Collider target, Vector2 screenPosition, out RaycastHit hit, bool isEnabledOverlay)
    {
        hit = new RaycastHit();
        Ray ray = cam.ScreenPointToRay(screenPosition);
        if (!IsHitBy(target, ray))
        {
            return false;
        }

        hit.point = target.bounds.center;
        return isEnabledOverlay || GetNearestCollider(ray) == target;
    }

    /// <summary>
    /// Whether the position points at a UI collider through the current UI camera.
    /// </summary>
    public bool IsInteractWithUI(Vector2 screenPosition)
    {
        Camera uiCamera = UICamera.currentCamera;
        return uiCamera != null && uiCamera.enabled && GetNearestCollider(uiCamera.ScreenPointToRay(screenPosition)) != null;
    }

    private static bool IsHitBy(Collider collider, Ray ray)
    {
        return collider.enabled && collider.gameObject.activeInHierarchy && collider.bounds.IntersectRay(ray);
    }

    private static Collider GetNearestCollider(Ray ray)
    {
        return FindObjectsOfType(typeof(Collider), false)
            .Cast<Collider>()
            .Where(collider => IsHitBy(collider, ray))
            .OrderBy(collider => Vector3.Distance(ray.origin, collider.bounds.center))
            .FirstOrDefault();
    }
}

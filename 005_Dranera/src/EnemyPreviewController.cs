/*
 * Abstract base for enemy previews, exposing show, hide and camera reset.
 */
using UnityEngine;

public abstract class EnemyPreviewController : MonoBehaviour
{
    public abstract void ShowView();

    public abstract void HideView();

    public abstract void ResetCamera();
}

/*
 * Contract for showing or hiding an enemy preview view and resetting its camera.
 */
using UnityEngine;

public interface IEnemyPreviewController
{
    void ShowView();

    void HideView();

    void ResetCamera();
}

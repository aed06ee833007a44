using UnityEngine;

public interface IInteractiveObjectAdjustment
{
    bool IsInteractive { get; set; }

    /// <summary>
    /// Overlay state is set separately from interactivity.
    /// </summary>
    bool IsEnabledOverlay { get; set; }

    /// <summary>
    /// Sets the interaction camera.
    /// </summary>
    /// <param name="interactionCamera">Interaction camera.</param>
    void SetInteractionCamera(UnityEngine.Camera interactionCamera);
}

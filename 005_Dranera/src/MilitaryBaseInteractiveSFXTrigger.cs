/*
 * Plays the base class's configured military-base sound each time the required input controller
 * reports a tap.
 */
using UnityEngine;

[RequireComponent(typeof(InteractiveObjectInputController))]
public class MilitaryBaseInteractiveSFXTrigger : MilitaryBaseSFXTrigger
{
    private void Start()
    {
        InteractiveObjectInputController controller = this.GetComponent<InteractiveObjectInputController>();
        controller.Tap += this.Controller_Tap;
    }

    private void Controller_Tap(ObjectInteractionEventArgs obj)
    {
        this.PlaySFX();
    }
}

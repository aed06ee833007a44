using Dranera.Unity.Actions;
using Dranera.Unity.Game;
using UnityEngine;
using Dranera.PocketTroopers.Common;

/// <summary>
/// Represents weapon tap action in the warehouse.
/// </summary>
public sealed class ArsenalTapAction : MonoBehaviour
{
    private const float POPUP_OPEN_DELAY = 0.2f;

    private InteractiveObjectInputController interactiveArsenalModel;
    
    private void Awake()
    {
        // A InteractiveObjectInputController must be on the same GameObject. Awake throws without it, so the
        // tap handler is never attached.
        interactiveArsenalModel = GetComponent<InteractiveObjectInputController>();
        if (interactiveArsenalModel == null)
        {
            throw new MissingComponentException(string.Format("{0} No InteractiveObject component attached to the ArsenalTapAction component.", name));
        }

        interactiveArsenalModel.Tap += InteractiveArsenalModel_Tap;
    }

    private void ShowArsenalPopup()
    {
        // Opening is delayed by POPUP_OPEN_DELAY (0.2 s) after the tap. The delay is driven by
        // this component.
        ExecutingAction[] arsenalOpenSequence = new ExecutingAction[]
            {
                    new WaitForSecondsAction(this, POPUP_OPEN_DELAY),
                    new FunctionalityAction(PopupManager.ShowArsenal),
            };

        LinearMultyAction openArsenal = new LinearMultyAction(arsenalOpenSequence);
        openArsenal.Execute();
    }

    private void InteractiveArsenalModel_Tap(ObjectInteractionEventArgs e)
    {
        ShowArsenalPopup();
    }
}

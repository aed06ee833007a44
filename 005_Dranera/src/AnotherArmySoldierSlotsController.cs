using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Lets the player step through the soldiers of another army. SoldierSelected is raised with the
/// soldier stepped to.
/// </summary>
public class AnotherArmySoldierSlotsController : Singleton<AnotherArmySoldierSlotsController>
{
    private SoldierSlotsSwitcher switcher;

    private List<ISoldier> soldiers = new List<ISoldier>();

    public event Action<ISoldier> SoldierSelected;

    public void Initialize(SoldierSlotsSwitcher soldierSlotsSwitcher)
    {
        switcher = soldierSlotsSwitcher;
        switcher.MovedForward += Switcher_Moved;
        switcher.MovedBackward += Switcher_Moved;
    }

    public void SetSoldiers(IEnumerable<ISoldier> armySoldiers)
    {
        soldiers = armySoldiers.ToList();
    }

    public void ShowView()
    {
        switcher.Initialize(soldiers);
        switcher.IsEnabled = true;
        switcher.gameObject.SetActive(true);
    }

    public void HideView()
    {
        switcher.IsEnabled = false;
        switcher.gameObject.SetActive(false);
    }

    /// <summary>
    /// Steps back to the first soldier of the army.
    /// </summary>
    public void ResetCamera()
    {
        if (soldiers.Count > 0)
        {
            switcher.SetCurrentObject(soldiers[0]);
        }
    }

    private void Switcher_Moved(ISoldier soldier)
    {
        Action<ISoldier> handler = SoldierSelected;
        if (handler != null)
        {
            handler(soldier);
        }
    }
}

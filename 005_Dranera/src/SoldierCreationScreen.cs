/*
 * Menu screen that ties the soldier creation presenter to its visibility: showing it subscribes
 * the presenter to model events, and hiding it unsubscribes them.
 */
using UnityEngine;

[AddComponentMenu("Dranera/UI/Screens/SoldierCreationScreen")]
public class SoldierCreationScreen : MenuScreen
{
    [SerializeField]
    private SoldierCreationPresenter soldierCreationPresenter;

    public override void Show()
    {
        base.Show();

        this.soldierCreationPresenter.ShowView();
    }

    public override void Hide()
    {
        base.Hide();

        this.soldierCreationPresenter.HideView();
    }
}

/*
 * Menu screen that, after the base Show, asks its battle reports presenter to set up the reports.
 */
using UnityEngine;

[AddComponentMenu("Dranera/UI/Screens/BattleReportsScreen")]
public class BattleReportsScreen : MenuScreen
{
    [SerializeField]
    protected BattleReportsPresenter battleReportsPresenter;

    public override void Show()
    {
        base.Show();
        battleReportsPresenter.SetupReports();
    }
}

using UnityEngine;

/// <summary>
/// Shows a soldier of another army. The caller sets the soldier and the battle options before the
/// screen is shown; leaving the screen gives the camera back to the army preview that opened it.
/// </summary>
public class AnotherArmySoldierPreviewScreen : MenuScreen
{
    [SerializeField]
    private AnotherArmySoldierInfoPresenter presenter;

    private IEnemyPreviewController enemyPreviewController;

    public IBattleInitiator BattleInitiator { get; set; }

    public bool CanInitiateMission { get; set; }

    public bool IsOpponentAvailable { get; set; }

    public MissionType MissionType { get; set; }

    public ISoldier Soldier { get; set; }

    public void SetEnemyPreviewController(IEnemyPreviewController controller)
    {
        enemyPreviewController = controller;
    }

    public override void Show()
    {
        base.Show();
        presenter.SetupPresenterOptions(Soldier, BattleInitiator, IsOpponentAvailable, MissionType, CanInitiateMission);
    }

    public override void Hide()
    {
        presenter.ResetPresenterOptions();
        if (enemyPreviewController != null)
        {
            enemyPreviewController.ResetCamera();
        }

        base.Hide();
    }
}

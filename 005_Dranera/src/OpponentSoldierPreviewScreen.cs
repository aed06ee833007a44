/*
 * Opponent soldier preview screen whose battle initiator is set by another screen before Show and
 * cleared on Hide, so each opening must set it again. With an initiator the info presenter gets
 * the battle options; without one the attack button is disabled. The enemy preview controller is
 * injected through SetEnemyPreviewController and must be set before Show, which uses it unchecked.
 */
using UnityEngine;

public class OpponentSoldierPreviewScreen : MenuScreen
{
    [SerializeField]
    private OpponentSoldierInfoPresenter soldierInfoPresenter;

    private EnemyPreviewController enemyPreviewController;

    public IBattleInitiator BattleInitiator { get; set; }

    public override void Show()
    {
        base.Show();

        // setup battle type
        if (this.BattleInitiator != null)
        {
            this.soldierInfoPresenter.SetupPresenterOptions(BattleInitiator);
        }
        else
        {
            soldierInfoPresenter.DisableAttackButton();
        }
        
        this.enemyPreviewController.ShowView();
    }

    public override void Hide()
    {
        base.Hide();

        this.soldierInfoPresenter.ResetPresenterOptions();
        
        if (this.enemyPreviewController)
        {
            this.enemyPreviewController.HideView();
            this.enemyPreviewController.ResetCamera();
        }

        this.BattleInitiator = null;
    }


    public void SetEnemyPreviewController(EnemyPreviewController enemyPreviewController)
    {
        this.enemyPreviewController = enemyPreviewController;
    }
}

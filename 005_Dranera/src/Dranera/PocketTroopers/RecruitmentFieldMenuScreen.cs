/*
 * Menu screen for the recruitment field that takes its gesture-navigation setting from the
 * presenter. Showing the screen clears the soldier selection before the presenter refreshes its
 * view, and hiding it stops the soldier creation camera.
 */
using Dranera.PocketTroopers.Common;

using UnityEngine;

namespace Dranera.PocketTroopers
{
    public class RecruitmentFieldMenuScreen : MenuScreen
    {
        [SerializeField]
        private RecruitmentMenuPresenter presenter;

        [SerializeField]
        private SoldierCreationController soldierCreationController;

        public override bool IsGestureNavigationEnabled
        {
            get
            {
                return this.presenter.IsGestureNavigationEnabled;
            }
        }

        public override void Show()
        {
            base.Show();

            this.soldierCreationController.DeselectAll();
            this.presenter.UpdateView();
        }

        public override void Hide()
        {
            base.Hide();

            this.soldierCreationController.StopCamera();
        }
    }
}

using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Provides interface for checking if soldier inventory tab
    /// is active.
    /// </summary>
    public class SoldierInventoryLocation : Location
    {
        private SkillsTabsView lastComponent;

        /// <summary>
        /// Check tutorial location conditions. If location conditions are
        /// fits to tutorial requirements then it returns <see langword="true"/>
        /// otherwise <see langword="false"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> in case when <see cref="Location"/> conditions were
        /// satisfied; otherwise <see langword="false"/>.
        /// </returns>
        public override bool Check()
        {
            var gameObject = GameObjectTag.GetObject(GameObjectTagName.SkillsTabsView);
            if (gameObject != null && gameObject.activeSelf)
            {
                var presenter = GetComponent(gameObject);
                // Matches only while the inventory tab is selected, not the skills tab.
                if (presenter != null && presenter.CurrentState == InventoriesTabs.Inventory)
                {
                    return true;
                }
            }

            return false;
        }

        private SkillsTabsView GetComponent(GameObject gameObject)
        {
            if (lastComponent == null || lastComponent.gameObject == null || lastComponent.gameObject != gameObject)
            {
                lastComponent = gameObject.GetComponent<SkillsTabsView>();
            }

            return lastComponent;
        }
    }
}

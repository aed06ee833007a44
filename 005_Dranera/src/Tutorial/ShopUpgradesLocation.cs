using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Provides interface for checking if shop upgrades section
    /// is active.
    /// </summary>
    public sealed class ShopUpgradesLocation : Location
    {
        private ShopSection lastComponent;

        /// <summary>
        /// Check tutorial location conditions. If location conditions are
        /// fits to tutorial requirements then it returns <see langword="true"/>
        /// otherwise <see langword="false"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> in case when <see cref="ShopUpgradesLocation"/> conditions were
        /// satisfied; otherwise <see langword="false"/>.
        /// </returns>
        public override bool Check()
        {
            var gameObject = GameObjectTag.GetObject(GameObjectTagName.ShopBaseUpgradesSection);
            if (gameObject != null && gameObject.activeSelf)
            {
                var section = GetShopSectionComponent(gameObject);
                // Needs both the object active in itself and the section reporting active; an
                // inactive parent is not checked by activeSelf.
                if (section != null && section.IsActive)
                {
                    return true;
                }
            }

            return false;
        }

        private ShopSection GetShopSectionComponent(GameObject gameObject)
        {
            // Fetches the component again when the tagged object is replaced or destroyed.
            if (lastComponent == null || lastComponent.gameObject == null || lastComponent.gameObject != gameObject)
            {
                lastComponent = gameObject.GetComponent<ShopSection>();
            }

            return lastComponent;
        }
    }
}

using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Provides interface for checking if user is at map screen.
    /// </summary>
    public class MapLocation : Location
    {
        /// <summary>
        /// Caches the presenter so GetComponent runs only when the tagged object changes or is
        /// destroyed.
        /// </summary>
        private OpponentSelectionViewPresenter lastComponent;

        /// <summary>
        /// Check tutorial location conditions. If location conditions are
        /// fits to tutorial requirements then it returns <see langword="true"/>
        /// otherwise <see langword="false"/>.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> in case when <see cref="MapLocation"/> conditions were
        /// satisfied; otherwise <see langword="false"/>.
        /// </returns>
        public override bool Check()
        {
            var gameObject = GameObjectTag.GetObject(GameObjectTagName.OpponentSelectionPresenter);
            if (gameObject != null && gameObject.activeSelf)
            {
                var presenter = GetComponent(gameObject);
                // The map counts as reached only after the rescan has finished, not as soon as the
                // object is shown.
                if (presenter != null && presenter.IsRescanCompleted)
                {
                    return true;
                }
            }

            return false;
        }

        private OpponentSelectionViewPresenter GetComponent(GameObject gameObject)
        {
            // The gameObject null test relies on Unity's destroyed-object equality, so a destroyed
            // cached component is fetched again.
            if (lastComponent == null || lastComponent.gameObject == null || lastComponent.gameObject != gameObject)
            {
                lastComponent = gameObject.GetComponent<OpponentSelectionViewPresenter>();
            }

            return lastComponent;
        }
    }
}

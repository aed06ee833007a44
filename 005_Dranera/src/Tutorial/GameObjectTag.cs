using UnityEngine;

namespace Tutorial
{
    /// <summary>
    /// Finds the game objects the tutorial points at. A GameObjectTagName is the engine tag of its
    /// object.
    /// </summary>
    public static class GameObjectTag
    {
        /// <summary>
        /// Returns the active object with the tag, or null when none is shown.
        /// </summary>
        public static GameObject GetObject(GameObjectTagName tagName)
        {
            return GameObject.FindWithTag(tagName.ToString());
        }
    }
}

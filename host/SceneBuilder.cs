using UnityEngine;

namespace Host
{
    /// <summary>
    /// Creates a scene's objects the way the engine does from a scene file: a GameObject with its
    /// components, under a parent, with serialized fields filled before Awake.
    /// </summary>
    public static class SceneBuilder
    {
        public static T Add<T>(string name, Transform parent = null) where T : Component
        {
            var gameObject = new GameObject(name);
            if (parent != null)
            {
                gameObject.transform.parent = parent;
            }

            return gameObject.AddComponent<T>();
        }

        public static T Set<T>(this T target, string fieldName, object value) where T : Component
        {
            EngineLoop.SetField(target, fieldName, value);
            return target;
        }
    }
}

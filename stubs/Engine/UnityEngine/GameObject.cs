// Stand-in for the Unity engine: GameObject, a named node holding components, active or not, in the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        internal bool persistent;

        internal bool asset;

        private readonly Transform ownTransform;

        private bool active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            ownTransform = new Transform();
            Attach(ownTransform);
            if (!asset)
            {
                EngineLoop.Objects.Add(this);
            }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        /// <summary>
        /// Any integer is stored as the layer in this stub, unlike Unity, which accepts only layers
        /// 0 to 31.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which rejects a tag that is
        /// not defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = ownTransform.parent;
                return active && !asset && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            active = value;
            if (activeInHierarchy != was)
            {
                HierarchyActiveChanged(!was);
            }
        }

        /// <summary>
        /// The first active GameObject of the scene with the tag, or null.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws; inactive
            // objects are skipped, as in Unity.
            return EngineLoop.Objects.Find(go => go.tag == tag && go.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!required.requiredType.IsAbstract && GetComponent(required.requiredType) == null)
                {
                    AddComponent(required.requiredType);
                }
            }
            var component = (Component)Activator.CreateInstance(type, true);
            component.InitializeSerializedFields();
            Attach(component);
            EngineLoop.Added(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.go = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>(false);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            CollectInChildren(found, includeInactive);
            return found.ToArray();
        }

        private void CollectInChildren<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !active)
            {
                return;
            }
            foreach (Component component in components)
            {
                if (component is T match)
                {
                    found.Add(match);
                }
            }
            foreach (Transform child in ownTransform.children)
            {
                child.gameObject.CollectInChildren(found, includeInactive);
            }
        }

        /// <summary>
        /// Runs Awake/OnEnable (becoming active) or OnDisable (becoming inactive) on this object and on the
        /// children that follow it.
        /// </summary>
        internal void HierarchyActiveChanged(bool nowActive)
        {
            foreach (Component component in components.ToArray())
            {
                if (nowActive)
                {
                    EngineLoop.Activate(component);
                }
                else
                {
                    EngineLoop.Deactivate(component);
                }
            }
            foreach (Transform child in ownTransform.children.ToArray())
            {
                if (child.gameObject.active)
                {
                    child.gameObject.HierarchyActiveChanged(nowActive);
                }
            }
        }

        /// <summary>
        /// Copies this object, its components and children into a new root object of the scene, named
        /// "&lt;name&gt;(Clone)". References between the copied objects are pointed at the copies.
        /// </summary>
        internal GameObject Clone(Dictionary<Object, Object> map)
        {
            map = map ?? new Dictionary<Object, Object>();
            GameObject copy = CopyTree(null, map);
            copy.name = name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component original && !(original is Transform))
                {
                    ((Component)pair.Value).CopyFieldsFrom(original, map);
                }
            }
            EngineLoop.Started(copy);
            return copy;
        }

        private GameObject CopyTree(Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name);
            copy.active = active;
            copy.layer = layer;
            copy.tag = tag;
            map[this] = copy;
            map[ownTransform] = copy.ownTransform;
            copy.ownTransform.CopyLocalFrom(ownTransform, parent);
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    Component componentCopy = component.NewCopy();
                    copy.Attach(componentCopy);
                    map[component] = componentCopy;
                }
            }
            foreach (Transform child in ownTransform.children)
            {
                child.gameObject.CopyTree(copy.ownTransform, map);
            }
            return copy;
        }
    }
}

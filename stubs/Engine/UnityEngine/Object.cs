// Stand-in for the Unity engine: the base of every engine object (names, destruction, null checks, cloning).
using System;

namespace UnityEngine
{
    public class Object
    {
        private string objectName = string.Empty;

        internal bool destroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return objectName;
        }

        internal virtual void SetName(string value)
        {
            objectName = value;
        }

        internal static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a);
            bool bNull = IsNull(b);
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
            {
                EngineLoop.QueueDestroy(obj, t);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            EngineLoop.DestroyNow(obj);
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (IsNull(go))
            {
                return;
            }
            if (go.transform.parent != null)
            {
                Debug.LogWarning("DontDestroyOnLoad only work for root GameObjects or components on root GameObjects.");
                return;
            }
            go.persistent = true;
        }

        /// <summary>
        /// A GameObject is cloned with its components and children; a component clones its GameObject and
        /// returns the matching component of the copy; any other object is copied field by field.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // A null original ends in a NullReferenceException at the MemberwiseClone call, and a
            // destroyed GameObject or component is still copied, unlike Unity, which throws an
            // ArgumentException for both.
            if (original is GameObject go)
            {
                return (T)(Object)go.Clone(null);
            }
            if (original is Component component)
            {
                var map = new System.Collections.Generic.Dictionary<Object, Object>();
                component.gameObject.Clone(map);
                return (T)map[component];
            }
            var copy = (T)original.MemberwiseClone();
            copy.destroyed = false;
            return copy;
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectOfType(type, false);
        }

        /// <summary>
        /// With includeInactive, objects of inactive GameObjects of the scene are found too.
        /// </summary>
        public static Object FindObjectOfType(Type type, bool includeInactive)
        {
            Object[] found = FindObjectsOfType(type, includeInactive);
            return found.Length > 0 ? found[0] : null;
        }

        public static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            var found = new System.Collections.Generic.List<Object>();
            foreach (GameObject go in EngineLoop.Objects.ToArray())
            {
                if (includeInactive || go.activeInHierarchy)
                {
                    // Only the first matching component of each GameObject is collected, and
                    // asking for GameObject finds nothing, unlike Unity, which returns every
                    // matching object.
                    Component component = go.GetComponent(type);
                    if (component != null)
                    {
                        found.Add(component);
                    }
                }
            }
            return found.ToArray();
        }
    }
}

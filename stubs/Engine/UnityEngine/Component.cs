// Stand-in for the Unity engine: Component, the base of everything attached to a GameObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Rigidbody rigidbody
        {
            get { return GetComponent<Rigidbody>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        internal override string GetName()
        {
            return go.name;
        }

        internal override void SetName(string value)
        {
            go.name = value;
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return go.GetComponent(type);
        }

        public T GetComponentInChildren<T>()
        {
            return go.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return go.GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return go.GetComponentsInChildren<T>(includeInactive);
        }

        /// <summary>
        /// Calls the named method (taking the value, or nothing) on every script of this GameObject.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            // This stub checks no active state. Unity sends no message to an inactive GameObject.
            foreach (Component component in go.components.ToArray())
            {
                if (component is MonoBehaviour behaviour)
                {
                    MethodInfo method = EngineLoop.FindMethod(behaviour.GetType(), methodName, 1)
                        ?? EngineLoop.FindMethod(behaviour.GetType(), methodName, 0);
                    if (method != null)
                    {
                        received = true;
                        EngineLoop.Call(behaviour, method, method.GetParameters().Length == 1 ? new[] { value } : new object[0]);
                    }
                }
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>
        /// A new component of the same kind for a clone. Engine components are copied whole; a script is
        /// created afresh (its field initialisers run) and gets its serialized fields in CopyFieldsFrom.
        /// </summary>
        internal Component NewCopy()
        {
            Component copy = IsEngineType(GetType())
                ? (Component)MemberwiseClone()
                : (Component)Activator.CreateInstance(GetType(), true);
            copy.destroyed = false;
            if (copy is Behaviour behaviour)
            {
                behaviour.CopyStateFrom((Behaviour)this);
            }
            return copy;
        }

        internal void CopyFieldsFrom(Component original, Dictionary<Object, Object> map)
        {
            for (Type type = GetType(); !IsEngineType(type); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(field))
                    {
                        field.SetValue(this, CopyValue(field.GetValue(original), map));
                    }
                }
            }
        }

        /// <summary>
        /// As the engine's serializer does for a new component, serialized arrays and lists start
        /// empty instead of null.
        /// </summary>
        internal void InitializeSerializedFields()
        {
            for (Type type = GetType(); !IsEngineType(type); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(field) && field.GetValue(this) == null)
                    {
                        if (field.FieldType.IsArray)
                        {
                            field.SetValue(this, Array.CreateInstance(field.FieldType.GetElementType(), 0));
                        }
                        else if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                        {
                            field.SetValue(this, Activator.CreateInstance(field.FieldType));
                        }
                    }
                }
            }
        }

        internal static bool IsEngineType(Type type)
        {
            return type.Assembly == typeof(Component).Assembly;
        }

        /// <summary>
        /// Unity also requires a field's type to be serializable. This stub copies any public or
        /// [SerializeField] field, so a dictionary or plain class value ends up shared by the
        /// clone.
        /// </summary>
        private static bool IsSerialized(FieldInfo field)
        {
            return (field.IsPublic || field.IsDefined(typeof(SerializeField), false))
                && !field.IsInitOnly
                && !field.IsNotSerialized
                && !typeof(Delegate).IsAssignableFrom(field.FieldType);
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object unityObject)
            {
                return map.TryGetValue(unityObject, out Object copy) ? copy : unityObject;
            }
            if (value is Array array)
            {
                var arrayCopy = (Array)array.Clone();
                for (int i = 0; i < arrayCopy.Length; i++)
                {
                    arrayCopy.SetValue(CopyValue(arrayCopy.GetValue(i), map), i);
                }
                return arrayCopy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var listCopy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    listCopy.Add(CopyValue(item, map));
                }
                return listCopy;
            }
            return value;
        }
    }
}

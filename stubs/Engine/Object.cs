// Stand-in for the game engine's UnityEngine.Object: names, the engine's null for destroyed
// objects, Instantiate, Destroy and the finding of objects. Written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool isDestroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Gives the type's short name, as in "Player (GameObject)", where Unity gives the full
        /// name, as in "Player (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        #region Engine null
        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.isDestroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }
        #endregion

        #region Destroy and keep
        /// <summary>
        /// Takes effect at the end of the frame, as the engine does.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
            {
                Engine.destroyQueue.Add(obj);
            }
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null)
            {
                go.transform.root.gameObject.keptOnLoad = true;
            }
        }
        #endregion

        #region Find
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in Engine.objects.ToList())
            {
                if (go.activeInHierarchy)
                {
                    Component c = go.GetComponent(type);
                    if (c != null)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }
        #endregion

        #region Instantiate
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneHierarchy(source, null, map);
            CopyFields(map);
            clone.name = source.name + "(Clone)";
            clone.Wake();
            return (T)map[original];
        }

        /// <summary>
        /// Only the position is applied here and the rotation argument is ignored, while Unity also
        /// sets the clone's rotation to it.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T clone = Instantiate(original);
            GameObject go = clone as GameObject ?? ((Component)(object)clone).gameObject;
            go.transform.position = position;
            return clone;
        }

        private static GameObject CloneHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name);
            clone.activeSelfValue = source.activeSelf;
            map[source] = clone;
            map[source.transform] = clone.transform;
            // Only local position and scale are carried over here, while Unity's clone also takes
            // the source's rotation.
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localScale = source.transform.localScale;
            clone.transform.SetParentRaw(parent);
            foreach (Component c in source.components)
            {
                if (c is Transform)
                {
                    continue;
                }
                Component copy = Component.Create(c.GetType());
                copy.gameObject = clone;
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children.ToList())
            {
                CloneHierarchy(child.gameObject, clone.transform, map);
            }
            return clone;
        }

        private static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (var pair in map.ToList())
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    foreach (FieldInfo field in Serializer.SerializedFields(pair.Key.GetType()))
                    {
                        field.SetValue(pair.Value, Serializer.Copy(field.GetValue(pair.Key), field.FieldType, map));
                    }
                    if (pair.Key is Behaviour b)
                    {
                        ((Behaviour)pair.Value).enabledValue = b.enabled;
                    }
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// What the engine's serializer does to a component's fields: public or [SerializeField] fields
    /// are the serialized ones; those of [Serializable] class, List or array type are never null,
    /// and a copy gives new lists and classes, with references into the copied objects pointed at
    /// the copies.
    /// </summary>
    internal static class Serializer
    {
        public static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        yield return f;
                    }
                }
            }
        }

        private static bool IsSerializableClass(Type type)
        {
            return type.IsClass && type.IsSerializable && !typeof(Object).IsAssignableFrom(type) && type != typeof(string);
        }

        public static void FillNulls(object target, int depth)
        {
            if (depth > 7)
            {
                return;
            }
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null)
                {
                    continue;
                }
                if (f.FieldType.IsArray)
                {
                    f.SetValue(target, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                }
                else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    f.SetValue(target, Activator.CreateInstance(f.FieldType));
                }
                else if (IsSerializableClass(f.FieldType))
                {
                    object value = Activator.CreateInstance(f.FieldType, true);
                    FillNulls(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        public static object Copy(object value, Type type, Dictionary<Object, Object> map)
        {
            if (value == null)
            {
                return null;
            }
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(Copy(array.GetValue(i), array.GetType().GetElementType(), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(Copy(item, value.GetType().GetGenericArguments()[0], map));
                }
                return copy;
            }
            if (IsSerializableClass(value.GetType()))
            {
                object copy = Activator.CreateInstance(value.GetType(), true);
                foreach (FieldInfo f in SerializedFields(value.GetType()))
                {
                    f.SetValue(copy, Copy(f.GetValue(value), f.FieldType, map));
                }
                return copy;
            }
            // A value of a type the serializer does not handle, such as a Dictionary, comes back
            // as the same object, so the clone shares it with the original; Unity instead leaves
            // such a field of the clone as its field initializers make it.
            return value;
        }
    }
}

// Stand-in for the game engine's GameObject: its components, its active state and the messages
// (Awake, OnEnable, OnDisable) the engine sends when that state changes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keptOnLoad;
        internal bool isPrefabAsset;
        private readonly Transform ownTransform;

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            ownTransform.gameObject = this;
            components.Add(ownTransform);
            Engine.objects.Add(this);
        }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get { return !isDestroyed && activeSelfValue && (transform.parent == null ? !isPrefabAsset : transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Sends Awake (the first time) and OnEnable to the behaviours that become active, OnDisable
        /// to those that stop being active, and stops their coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelfValue == value)
            {
                return;
            }
            if (value)
            {
                activeSelfValue = true;
                Wake();
            }
            else
            {
                bool wasActive = activeInHierarchy;
                activeSelfValue = false;
                if (wasActive)
                {
                    foreach (Behaviour b in Behaviours())
                    {
                        Engine.StopCoroutines(b);
                        if (b.enabled && b.awoken)
                        {
                            Engine.Send(b, "OnDisable");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Awake and OnEnable for every behaviour of this object and its children that is now active.
        /// </summary>
        internal void Wake()
        {
            if (!activeInHierarchy)
            {
                return;
            }
            foreach (Behaviour b in Behaviours())
            {
                b.Wake();
            }
        }

        internal IEnumerable<Behaviour> Behaviours()
        {
            return SelfAndChildren().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Behaviour>()).ToList();
        }

        internal IEnumerable<GameObject> SelfAndChildren()
        {
            yield return this;
            foreach (Transform child in transform.children.ToList())
            {
                foreach (GameObject go in child.gameObject.SelfAndChildren())
                {
                    yield return go;
                }
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(required.m_Type0) == null)
                {
                    AddComponent(required.m_Type0);
                }
            }
            Component c = Component.Create(componentType);
            c.gameObject = this;
            components.Add(c);
            Serializer.FillNulls(c, 0);
            if (c is Behaviour b && activeInHierarchy)
            {
                b.Wake();
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.isDestroyed);
        }
    }
}

// Stand-in for the game engine's Component, Behaviour, MonoBehaviour and Transform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Components keep their constructors protected at times, as the engine makes them itself.
        /// </summary>
        internal static Component Create(Type type)
        {
            return (Component)Activator.CreateInstance(type, true);
        }
    }

    public class Behaviour : Component
    {
        internal bool enabledValue = true;
        internal bool awoken;
        internal bool started;

        public bool enabled
        {
            get { return enabledValue; }
            set
            {
                if (enabledValue == value)
                {
                    return;
                }
                enabledValue = value;
                if (awoken && gameObject.activeInHierarchy)
                {
                    Engine.Send(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Send(this, "Awake");
            }
            if (enabledValue && gameObject.activeInHierarchy)
            {
                Engine.Send(this, "OnEnable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine at once up to its first yield, then on from the frame its wait ends in.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            // On an inactive object this stub returns a coroutine that never runs and logs
            // nothing, unlike Unity, which refuses to start it and logs an error.
            if (gameObject.activeInHierarchy)
            {
                coroutine.Step();
                if (!coroutine.done)
                {
                    Engine.coroutines.Add(coroutine);
                }
            }
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this);
        }
    }

    public sealed class Coroutine
    {
        internal readonly Behaviour owner;
        private readonly IEnumerator routine;
        internal bool done;
        private float resumeAt;
        private int yieldFrame;

        internal Coroutine(Behaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready
        {
            get { return Engine.frameCount > yieldFrame && Time.time + 1e-4f >= resumeAt; }
        }

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            // Only WaitForSeconds sets a wait here; any other yielded value resumes on the next
            // frame, a nested coroutine included, where Unity would wait for it to finish.
            var wait = routine.Current as WaitForSeconds;
            resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
            yieldFrame = Engine.frameCount;
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Position, scale and parent. A child's position is its parent's position plus its local
    /// position scaled by the parent's scale; rotation is not kept.
    /// </summary>
    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 lossyScale
        {
            get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get
            {
                return parentTransform == null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition);
            }
            set
            {
                if (parentTransform == null)
                {
                    localPosition = value;
                }
                else
                {
                    Vector3 scale = parentTransform.lossyScale;
                    Vector3 offset = value - parentTransform.position;
                    localPosition = new Vector3(Div(offset.x, scale.x), Div(offset.y, scale.y), Div(offset.z, scale.z));
                }
            }
        }

        private static float Div(float a, float b)
        {
            return b == 0 ? 0 : a / b;
        }

        /// <summary>
        /// Setting the parent keeps the world position, as the engine does.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                SetParentRaw(value);
                position = world;
            }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        internal void SetParentRaw(Transform value)
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = value;
            if (value != null)
            {
                value.children.Add(this);
            }
        }
    }
}

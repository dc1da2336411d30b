// Stand-in for the game engine's player loop: one call runs one frame (Start, Update, coroutines,
// destroys, scene loads), as the engine documents its order. The start drives it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Action> nextFrame = new List<Action>();
        internal static int frameCount;

        /// <summary>
        /// Builds the scene of a build index; the start sets it, SceneManager.LoadScene calls it at
        /// the end of the frame.
        /// </summary>
        public static Action<int> SceneBuilder;

        internal static int? pendingScene;

        public static int ActiveScene { get; internal set; } = -1;

        public static IEnumerable<GameObject> Objects
        {
            get { return objects.Where(go => !go.isDestroyed).ToList(); }
        }

        /// <summary>
        /// Makes the object an asset the scene does not hold: it gets no messages and is not found,
        /// and Instantiate makes live copies of it.
        /// </summary>
        public static GameObject Prefab(GameObject asset)
        {
            asset.isPrefabAsset = true;
            asset.keptOnLoad = true;
            return asset;
        }

        /// <summary>
        /// Runs an outside service's answer at the start of the next frame.
        /// </summary>
        internal static void Later(Action action)
        {
            nextFrame.Add(action);
        }

        /// <summary>
        /// One frame of deltaTime seconds.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;

            List<Action> actions = nextFrame.ToList();
            nextFrame.Clear();
            actions.ForEach(a => a());

            List<Behaviour> live = LiveBehaviours();
            foreach (Behaviour b in live.Where(b => !b.started))
            {
                if (IsLive(b) && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            foreach (Behaviour b in live)
            {
                if (IsLive(b) && b.started)
                {
                    Send(b, "Update");
                }
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.done && c.Ready && coroutines.Contains(c))
                {
                    c.Step();
                    if (c.done)
                    {
                        coroutines.Remove(c);
                    }
                }
            }
            EndOfFrame();
            Input.EndFrame();
        }

        /// <summary>
        /// Frames of step seconds until seconds have passed.
        /// </summary>
        public static void Run(float seconds, float step = 1f / 30f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += step)
            {
                Frame(step);
            }
        }

        private static Dictionary<FieldInfo, object> launchState;

        /// <summary>
        /// Quits and launches the game again: every object goes, kept ones too, and every static
        /// field of the game's code holds again what it held at the first launch.
        /// </summary>
        public static void Restart()
        {
            foreach (GameObject go in objects.ToList())
            {
                DestroyNow(go);
            }
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            nextFrame.Clear();
            pendingScene = null;
            ActiveScene = -1;
            if (launchState == null)
            {
                launchState = StaticFields().ToDictionary(f => f, f => f.GetValue(null));
            }
            foreach (KeyValuePair<FieldInfo, object> field in launchState)
            {
                field.Key.SetValue(null, field.Value);
            }
        }

        private static IEnumerable<FieldInfo> StaticFields()
        {
            return typeof(Engine).Assembly.GetTypes()
                .Where(t => !t.ContainsGenericParameters && t != typeof(Engine))
                .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(f => !f.IsInitOnly && !f.IsLiteral)
                .ToList();
        }

        private static bool IsLive(Behaviour b)
        {
            return !b.isDestroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        private static List<Behaviour> LiveBehaviours()
        {
            return objects.ToList().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<Behaviour>()).Where(IsLive).ToList();
        }

        private static void EndOfFrame()
        {
            while (destroyQueue.Count > 0)
            {
                List<Object> queue = destroyQueue.ToList();
                destroyQueue.Clear();
                queue.ForEach(DestroyNow);
            }
            if (pendingScene.HasValue)
            {
                int index = pendingScene.Value;
                pendingScene = null;
                foreach (GameObject go in objects.ToList())
                {
                    if (go.transform.parent == null && !go.root().keptOnLoad)
                    {
                        DestroyNow(go);
                    }
                }
                ActiveScene = index;
                SceneBuilder(index);
            }
        }

        private static GameObject root(this GameObject go)
        {
            return go.transform.root.gameObject;
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.isDestroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (GameObject child in go.SelfAndChildren().Reverse().ToList())
                {
                    foreach (Component c in child.components.ToList())
                    {
                        DestroyComponent(c);
                    }
                    child.isDestroyed = true;
                    objects.Remove(child);
                }
                go.transform.SetParentRaw(null);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.isDestroyed = true;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                StopCoroutines(b);
                if (b.awoken)
                {
                    if (b.enabled && b.gameObject.activeInHierarchy)
                    {
                        Send(b, "OnDisable");
                    }
                    Send(b, "OnDestroy");
                }
            }
            c.isDestroyed = true;
        }

        /// <summary>
        /// Whether a coroutine the behaviour started is still running.
        /// </summary>
        public static bool HasCoroutine(Behaviour owner)
        {
            return coroutines.Any(c => c.owner == (object)owner);
        }

        internal static void StopCoroutines(Behaviour b)
        {
            coroutines.RemoveAll(c => c.owner == (object)b);
        }

        /// <summary>
        /// Calls the message method of that name, public or not, declared on the behaviour's class or
        /// a base class, as the engine does.
        /// </summary>
        internal static void Send(Behaviour b, string message)
        {
            for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    try
                    {
                        m.Invoke(b, null);
                    }
                    catch (TargetInvocationException e)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    }
                    return;
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene of that build index replaces the current one at the end of the frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pendingScene = sceneBuildIndex;
        }
    }
}

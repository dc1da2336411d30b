// Stand-in for the game engine's Time, Debug, PlayerPrefs, Application and attributes. PlayerPrefs
// are kept in a file, so progress survives a restart; the file and the device's network are
// settings (environment variables PLAYERPREFS_FILE and NETWORK_REACHABILITY).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error here, where Unity writes to its console and player log.
        /// </summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// Integers by key, written through to a file of "key=value" lines.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> values;
        private static string loadedPath;

        public static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; }
        }

        private static Dictionary<string, int> Values
        {
            get
            {
                if (values == null || loadedPath != FilePath)
                {
                    loadedPath = FilePath;
                    values = File.Exists(loadedPath)
                        ? File.ReadAllLines(loadedPath).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => int.Parse(p[1]))
                        : new Dictionary<string, int>();
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // The whole file is rewritten on each SetInt here, while Unity keeps changes in memory
            // until PlayerPrefs.Save or the application quits.
            File.WriteAllLines(loadedPath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork,
    }

    public static class Application
    {
        /// <summary>
        /// NETWORK_REACHABILITY=offline makes the device unreachable; anything else is a local
        /// network.
        /// </summary>
        public static NetworkReachability internetReachability
        {
            get
            {
                return string.Equals(Environment.GetEnvironmentVariable("NETWORK_REACHABILITY"), "offline", StringComparison.OrdinalIgnoreCase)
                    ? NetworkReachability.NotReachable
                    : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            // Unity sends Awake and OnEnable to a new ScriptableObject, but this stub sends
            // neither.
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            Serializer.FillNulls(asset, 0);
            return asset;
        }
    }
}

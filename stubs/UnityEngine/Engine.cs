// Stands in for the Unity engine's player loop, Time and Input. Engine.RunFrame and
// Engine.PressKey are the host's calls: the engine itself would run frames and read the device.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        private static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        private static readonly List<Tuple<MonoBehaviour, string, float>> Invokes = new List<Tuple<MonoBehaviour, string, float>>();
        private static readonly HashSet<KeyCode> PressedKeys = new HashSet<KeyCode>();

        internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();

        internal static void Register(MonoBehaviour behaviour)
        {
            Behaviours.Add(behaviour);
        }

        internal static T FindObjectOfType<T>() where T : Object
        {
            return Behaviours.OfType<T>().FirstOrDefault(found => found != null);
        }

        internal static void Schedule(MonoBehaviour behaviour, string methodName, float delay)
        {
            Invokes.Add(Tuple.Create(behaviour, methodName, Time.time + delay));
        }

        internal static void Cancel(MonoBehaviour behaviour, string methodName)
        {
            Invokes.RemoveAll(invoke => invoke.Item1 == behaviour && invoke.Item2 == methodName);
        }

        /// <summary>
        /// Holds the key down for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            PressedKeys.Add(key);
        }

        /// <summary>
        /// One frame: Start before a component's first Update, Update for the enabled components
        /// on active objects, in the order they were added, then the Invokes whose time has come.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            KeysDown.Clear();
            KeysDown.UnionWith(PressedKeys);
            PressedKeys.Clear();
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;

            Behaviours.RemoveAll(behaviour => behaviour == null);
            foreach (var behaviour in Behaviours.ToList())
            {
                if (!behaviour.isActiveAndEnabled)
                {
                    continue;
                }
                if (!behaviour._started)
                {
                    behaviour._started = true;
                    behaviour.SendMessage("Start");
                }
                if (behaviour.isActiveAndEnabled)
                {
                    behaviour.SendMessage("Update");
                }
            }

            foreach (var invoke in Invokes.Where(invoke => invoke.Item3 <= Time.time).ToList())
            {
                Invokes.Remove(invoke);
                if (invoke.Item1 != null)
                {
                    invoke.Item1.SendMessage(invoke.Item2);
                }
            }
        }
    }

    public static class Time
    {
        private static float _timeScale = 1f;

        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }

        public static float timeScale
        {
            get { return _timeScale; }
            set { _timeScale = value; }
        }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.KeysDown.Contains(key);
        }
    }
}

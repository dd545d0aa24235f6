using System;
using System.Collections.Generic;
using UnityEngine;

namespace JalveLix
{
    /// <summary>
    /// Runs actions queued from any thread on the main thread, in its Update.
    /// </summary>
    public class Dispatcher : MonoBehaviour
    {
        private static readonly Queue<Action> _actions = new Queue<Action>();

        public static void Enqueue(Action action)
        {
            lock (_actions)
            {
                _actions.Enqueue(action);
            }
        }

        private void Update()
        {
            Action[] actions;
            lock (_actions)
            {
                actions = _actions.ToArray();
                _actions.Clear();
            }
            foreach (var action in actions)
            {
                action();
            }
        }
    }
}

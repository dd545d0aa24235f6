// Stands in for the Unity engine's Object: names, instance ids, Destroy and Instantiate.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        private static int _nextInstanceId;

        private readonly int _instanceId = ++_nextInstanceId;

        internal bool _destroyed;

        public string name { get; set; }

        public int GetInstanceID()
        {
            return _instanceId;
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object x, Object y)
        {
            var xNull = ReferenceEquals(x, null) || x._destroyed;
            var yNull = ReferenceEquals(y, null) || y._destroyed;
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return this == other as Object;
        }

        public override int GetHashCode()
        {
            return _instanceId;
        }

        public static void Destroy(Object obj)
        {
            var gameObject = obj as GameObject;
            if (gameObject != null)
            {
                gameObject.DestroyTree();
            }
            else if (obj is Component)
            {
                ((Component)obj).gameObject.DestroyComponent((Component)obj);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            // There is one scene here and it is never unloaded.
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.FindObjectOfType<T>();
        }

        /// <summary>
        /// Clones the original's whole object tree, copies its components' fields with references
        /// inside the tree pointed at the clones, puts the clone under parent and then wakes it.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var clones = new Dictionary<Object, Object>();
            var copy = GameObject.CloneTree(source, clones);
            // Held inactive until it sits under its parent, so that it wakes only once.
            copy.SetActive(false);
            foreach (var pair in clones)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, clones);
                }
            }
            copy.transform.SetParent(parent);
            copy.SetActive(source.activeSelf);
            return (T)clones[original];
        }

        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> clones)
        {
            for (var type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(from);
                    Object clone;
                    if (value is Object && clones.TryGetValue((Object)value, out clone))
                    {
                        value = clone;
                    }
                    else if (value is UnityEvent)
                    {
                        // Listeners added at run time are not part of the prefab.
                        value = new UnityEvent();
                    }
                    field.SetValue(to, value);
                }
            }
            if (from is Behaviour)
            {
                ((Behaviour)to).enabled = ((Behaviour)from).enabled;
            }
        }
    }
}

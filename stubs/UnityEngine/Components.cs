// Stands in for the Unity engine's Component, Behaviour, MonoBehaviour, Transform and
// RectTransform. Message methods (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) are found
// by name, private ones and those declared on a base class included.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                var behaviour = this as MonoBehaviour;
                if (behaviour != null && gameObject != null && gameObject.activeInHierarchy)
                {
                    if (value)
                    {
                        behaviour.Activate();
                    }
                    else
                    {
                        behaviour.Deactivate();
                    }
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return _enabled && !_destroyed && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        private static readonly Dictionary<string, MethodInfo> Messages = new Dictionary<string, MethodInfo>();

        private bool _awoken;
        private bool _onEnableCalled;

        internal bool _started;

        public void Invoke(string methodName, float time)
        {
            Engine.Schedule(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.Cancel(this, methodName);
        }

        internal void Activate()
        {
            if (!_awoken)
            {
                _awoken = true;
                SendMessage("Awake");
            }
            if (enabled && !_onEnableCalled && gameObject.activeInHierarchy)
            {
                _onEnableCalled = true;
                SendMessage("OnEnable");
            }
        }

        internal void Deactivate()
        {
            if (_onEnableCalled)
            {
                _onEnableCalled = false;
                SendMessage("OnDisable");
            }
        }

        internal void Destroyed()
        {
            if (_awoken && !_destroyed)
            {
                SendMessage("OnDestroy");
            }
        }

        /// <summary>
        /// Calls the method only on this component and does nothing when none is found, whereas
        /// Unity's SendMessage calls it on every MonoBehaviour of the object and by default logs an
        /// error when no receiver has it.
        /// </summary>
        public void SendMessage(string methodName)
        {
            var key = GetType().FullName + "." + methodName;
            MethodInfo method;
            if (!Messages.TryGetValue(key, out method))
            {
                for (var type = GetType(); method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                Messages[key] = method;
            }
            if (method != null)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
        }
    }

    public class Transform : Component
    {
        private readonly List<Transform> _children = new List<Transform>();
        private Transform _parent;

        /// <summary>
        /// Starts as default(Vector3), not Unity's (1, 1, 1).
        /// </summary>
        public Vector3 localScale { get; set; }

        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public void SetParent(Transform parent)
        {
            var wasActive = gameObject.activeInHierarchy;
            if (_parent != null)
            {
                _parent._children.Remove(this);
            }
            _parent = parent;
            if (parent != null)
            {
                parent._children.Add(this);
            }
            if (wasActive != gameObject.activeInHierarchy)
            {
                gameObject.Propagate(!wasActive);
            }
        }

        /// <summary>
        /// A root transform gives 0 here, where Unity gives its index among the scene's root
        /// objects; SetSiblingIndex on a root throws here instead of reordering them.
        /// </summary>
        public int GetSiblingIndex()
        {
            return _parent == null ? 0 : _parent._children.IndexOf(this);
        }

        public void SetAsLastSibling()
        {
            if (_parent != null)
            {
                SetSiblingIndex(_parent._children.Count);
            }
        }

        public void SetSiblingIndex(int index)
        {
            _parent._children.Remove(this);
            _parent._children.Insert(Math.Min(index, _parent._children.Count), this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }
        public Vector2 pivot { get; set; }
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; }
    }
}

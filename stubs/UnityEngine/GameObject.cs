// Stands in for the Unity engine's GameObject: its components, its activation and the engine's
// order of Awake, OnEnable, OnDisable and OnDestroy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        private readonly List<Component> _components = new List<Component>();

        private bool _activeSelf = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            // Every object starts with a RectTransform as its first component, which transform
            // relies on; Unity gives a new GameObject a plain Transform.
            Attach(new RectTransform());
        }

        public Transform transform
        {
            get { return (Transform)_components[0]; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && !_destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            var wasActive = activeInHierarchy;
            _activeSelf = value;
            if (wasActive != activeInHierarchy)
            {
                Propagate(!wasActive);
            }
        }

        /// <summary>
        /// [RequireComponent] types are added first; an active object wakes the new component at once.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.m_Type) == null)
                {
                    AddComponent(require.m_Type);
                }
            }
            var component = Attach((Component)Activator.CreateInstance(type, true));
            var behaviour = component as MonoBehaviour;
            if (behaviour != null && activeInHierarchy)
            {
                behaviour.Activate();
            }
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            return GetComponent(typeof(T)) as T;
        }

        public Component GetComponent(Type type)
        {
            return _components.FirstOrDefault(component => type.IsInstanceOfType(component));
        }

        /// <summary>
        /// Searches this object and all children whether active or not, whereas Unity's
        /// GetComponentInChildren&lt;T&gt;() by default returns only components on active objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class
        {
            var component = GetComponent<T>();
            for (var i = 0; component == null && i < transform.childCount; i++)
            {
                component = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return component;
        }

        private Component Attach(Component component)
        {
            component.gameObject = this;
            _components.Add(component);
            if (component is MonoBehaviour)
            {
                Engine.Register((MonoBehaviour)component);
            }
            return component;
        }

        internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> clones)
        {
            var copy = new GameObject(source.name);
            copy._activeSelf = source._activeSelf;
            clones[source] = copy;
            clones[source.transform] = copy.transform;
            foreach (var component in source._components.Skip(1))
            {
                clones[component] = copy.Attach((Component)Activator.CreateInstance(component.GetType(), true));
            }
            for (var i = 0; i < source.transform.childCount; i++)
            {
                CloneTree(source.transform.GetChild(i).gameObject, clones).transform.SetParent(copy.transform);
            }
            return copy;
        }

        /// <summary>
        /// Runs each component's Awake (once) and OnEnable, or OnDisable, over the objects whose
        /// activity in the hierarchy changed, skipping those that a call has changed back.
        /// </summary>
        internal void Propagate(bool active)
        {
            foreach (var gameObject in Tree().ToList())
            {
                foreach (var behaviour in gameObject._components.OfType<MonoBehaviour>().ToList())
                {
                    if (gameObject.activeInHierarchy != active)
                    {
                        break;
                    }
                    if (active)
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

        // This object and its descendants, or only those whose own active flags are set.
        private IEnumerable<GameObject> Tree(bool all = false)
        {
            yield return this;
            for (var i = 0; i < transform.childCount; i++)
            {
                var child = transform.GetChild(i).gameObject;
                if (all || child._activeSelf)
                {
                    foreach (var gameObject in child.Tree(all))
                    {
                        yield return gameObject;
                    }
                }
            }
        }

        /// <summary>
        /// Destroys at once, running OnDisable and OnDestroy before returning, whereas Unity's
        /// Destroy waits until after the current frame's update loop.
        /// </summary>
        internal void DestroyTree()
        {
            if (_destroyed)
            {
                return;
            }
            var tree = Tree(true).ToList();
            SetActive(false);
            foreach (var gameObject in tree)
            {
                foreach (var component in gameObject._components.ToList())
                {
                    gameObject.DestroyComponent(component);
                }
                gameObject._destroyed = true;
            }
            transform.SetParent(null);
        }

        internal void DestroyComponent(Component component)
        {
            var behaviour = component as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour.Deactivate();
                behaviour.Destroyed();
            }
            // A Transform stays in the list but is still marked destroyed, so Destroy on a
            // transform makes it compare equal to null; Unity refuses to destroy a Transform and
            // logs an error.
            if (!(component is Transform))
            {
                _components.Remove(component);
            }
            component._destroyed = true;
        }
    }
}

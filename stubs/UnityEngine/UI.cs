// Stands in for the Unity engine's UI components (UnityEngine.UI) and events (UnityEngine.Events).
// Nothing is drawn: the components hold what they would show.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            _listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (var listener in _listeners.ToArray())
            {
                listener();
            }
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : MonoBehaviour
    {
        /// <summary>
        /// A new graphic's color starts all zero in this stub, unlike Unity, where it starts white.
        /// </summary>
        public Color color { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; }
        public Font font { get; set; }
        public int fontSize { get; set; }
    }

    public class Image : Graphic
    {
    }

    public class InputField : MonoBehaviour
    {
        public string text { get; set; }
    }

    public class Button : MonoBehaviour
    {
        private UnityEvent _onClick = new UnityEvent();

        public UnityEvent onClick
        {
            get { return _onClick; }
        }
    }

    public class ContentSizeFitter : MonoBehaviour
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }

        public FitMode horizontalFit { get; set; }
        public FitMode verticalFit { get; set; }
    }

    public class VerticalLayoutGroup : MonoBehaviour
    {
        /// <summary>
        /// Both expand flags start false in this stub, while Unity starts both true.
        /// </summary>
        public bool childForceExpandHeight { get; set; }
        public bool childForceExpandWidth { get; set; }
        public TextAnchor childAlignment { get; set; }
    }
}

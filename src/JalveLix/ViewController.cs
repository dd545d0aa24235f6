/*
 * Base for views laid out as a vertical stack pinned to the top of their parent. Awake first lets
 * subclasses run OnAwake, then anchors the RectTransform to the top edge and sets the layout group
 * to stretch children across the width only. Show raises an interaction event named after the
 * model, fires OnWillShow and activates the object. Hide hides the preloader, fires OnWillHide and
 * deactivates it. OnEnable and OnDisable then fire OnShown and OnHidden.
 */
using System;
using ReactableMVP;
using UnityEngine;
using UnityEngine.UI;

namespace JalveLix
{
    /// <summary>
    /// Base class for showing content.
    /// </summary>
    [RequireComponent(typeof(VerticalLayoutGroup))]
    public class ViewController : MonoBehaviour
    {
        /// <summary>
        /// Collection and Factory are created on first use. Factory needs SelnoDex.Instance to
        /// exist by then.
        /// </summary>
        private ElementCollection _collection;
        private ElementFactory _factory;

        private RectTransform _rectTransform;
        private VerticalLayoutGroup _layoutGroup;
        /// <summary>
        /// Show reads Model.Name, so Model must be set before Show is called.
        /// </summary>
        public IViewModel Model { get; set; }
        public ElementCollection Collection
        {
            get { return _collection ?? (_collection = new ElementCollection()); }
        }
        public ElementFactory Factory
        {
            get { return _factory ?? (_factory = new ElementFactory(SelnoDex.Instance.ElementSource)); }
        }

        public event Action OnWillShow;
        public event Action OnShown;
        public event Action OnWillHide;
        public event Action OnHidden;

        private void Awake()
        {
            // OnAwake runs before the setup below, so an override sees the transform and layout
            // group not yet configured.
            OnAwake();
            _rectTransform = GetComponent<RectTransform>();
            // These anchors stretch the view across the full width at the top edge, with the pivot
            // at the top-left. A zero size delta makes its width match the parent's.
            _rectTransform.anchorMin = new Vector2(0, 1);
            _rectTransform.anchorMax = new Vector2(1, 1);
            _rectTransform.pivot = new Vector2(0, 1);
            _rectTransform.anchoredPosition = Vector2.zero;
            _rectTransform.sizeDelta = Vector2.zero;
            _layoutGroup = GetComponent<VerticalLayoutGroup>();
            _layoutGroup.childForceExpandHeight = false;
            _layoutGroup.childForceExpandWidth = true;
            _layoutGroup.childAlignment = TextAnchor.UpperLeft;
        }

        protected virtual void OnAwake()
        {

        }

        protected virtual void OnDestroy()
        {
            // Only objects created through the lazy properties need releasing; if Factory or
            // Collection was never used, its field stays null.
            if (_factory != null)
            {
                _factory.Dispose();
            }
            if (_collection != null)
            {
                _collection.Clear();
            }
        }

        protected virtual void OnEnable()
        {
            TriggerOnShown();
        }

        protected virtual void OnDisable()
        {
            TriggerOnHidden();
        }

        public virtual void Show()
        {
            SelnoDex.TriggerEvent(
                new SelnoDexEventArgs(string.Format("View_{0}", Model.Name), SelnoDexEventType.Interaction));

            TriggerOnWillShow();
            // When this makes the object active, OnEnable raises OnShown, so OnShown follows
            // OnWillShow within this call. An object that is already active does not raise OnShown
            // again.
            gameObject.SetActive(true);
        }

        public virtual void Hide()
        {
            SelnoDex.Instance.Navigation.HidePreloader();
            TriggerOnWillHide();
            gameObject.SetActive(false);
        }

        protected void TriggerOnWillShow()
        {
            if (OnWillShow != null)
            {
                OnWillShow();
            }
        }

        protected void TriggerOnWillHide()
        {
            if (OnWillHide != null)
            {
                OnWillHide();
            }
        }

        protected void TriggerOnShown()
        {
            if (OnShown != null)
            {
                OnShown();
            }
        }

        protected void TriggerOnHidden()
        {
            if (OnHidden != null)
            {
                OnHidden();
            }
        }
    }
}

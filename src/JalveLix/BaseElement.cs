using UnityEngine;
using UnityEngine.UI;

namespace JalveLix
{
    /// <summary>
    /// Base of every element: it takes the settings' theme and applies it before it first shows.
    /// </summary>
    public abstract class BaseElement : MonoBehaviour
    {
        private SelnoDexTheme _theme;

        public SelnoDexTheme Theme
        {
            get { return _theme; }
        }

        // The element's own background image.
        public Color BackgroundColor
        {
            get { return GetComponent<Image>().color; }
            set { GetComponent<Image>().color = value; }
        }

        public void Init()
        {
            _theme = SelnoDexSettings.Theme;
            ApplyTheme();
        }

        private void Start()
        {
            // An element shown before its first frame has already been initialised.
            if (_theme == null)
            {
                Init();
            }
            OnStart();
        }

        protected virtual void OnStart()
        {

        }

        public abstract void ApplyTheme();
    }
}

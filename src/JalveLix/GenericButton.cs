using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace JalveLix
{
    /// <summary>
    /// An icon button. Taps reach OnClick through its Button.
    /// </summary>
    public class GenericButton : BaseElement
    {
        [SerializeField]
        private Button _button;

        [SerializeField]
        private Image _buttonIcon;

        public UnityEvent OnClick
        {
            get { return _button.onClick; }
        }

        public Image ButtonIcon
        {
            get { return _buttonIcon; }
        }

        public override void ApplyTheme()
        {
            _buttonIcon.color = Theme.GenericButtonForegroundColor;
            BackgroundColor = Theme.GenericButtonBackgroundColor;
        }
    }
}

using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace JalveLix
{
    /// <summary>
    /// A category's or a section's button.
    /// </summary>
    public class CategoryButtonElement : TextElement
    {
        [SerializeField]
        private Button _button;

        public UnityEvent OnClick
        {
            get { return _button.onClick; }
        }

        public override void ApplyTheme()
        {
            _textField.font = Theme.TitleFont;
            _textField.fontSize = Theme.ButtonFontSize;
            _textField.color = Theme.CategoryForegroundColor;
            BackgroundColor = Theme.CategoryBackgroundColor;
        }
    }
}

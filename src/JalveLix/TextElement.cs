/*
 * Base element that wraps a UI Text, exposes its content through the virtual Text property and
 * styles it with the theme's body font and text colors.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JalveLix
{
    public class TextElement : BaseElement
    {
        [SerializeField]
        protected Text _textField;

        public virtual string Text
        {
            get { return _textField.text; }
            set { _textField.text = value; }
        }

        public override void ApplyTheme()
        {
            // Without a text field, only the background is themed.
            if (_textField != null)
            {
                _textField.font = Theme.BodyFont;
                _textField.fontSize = Theme.BodyFontSize;
                _textField.color = Theme.TextForegroundColor;
            }
            BackgroundColor = Theme.TextBackgroundColor;
        }
    }
}

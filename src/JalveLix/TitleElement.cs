/*
 * Applies the theme's title font, size, text colour and background colour to a text element.
 */
namespace JalveLix
{
    public class TitleElement : TextElement
    {
        public override void ApplyTheme()
        {
            _textField.font = Theme.TitleFont;
            _textField.fontSize = Theme.TitleFontSize;
            _textField.color = Theme.TitleForegroundColor;
            BackgroundColor = Theme.TitleBackgroundColor;
        }
    }
}

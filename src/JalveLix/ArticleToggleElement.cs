using UnityEngine;
using UnityEngine.UI;

namespace JalveLix
{
    /// <summary>
    /// An article's title; a tap shows or hides its body.
    /// </summary>
    public class ArticleToggleElement : TextElement
    {
        [SerializeField]
        private Button _button;

        [SerializeField]
        private TextElement _articleBodyText;

        public string CategoryId { get; set; }

        public string ArticleId { get; set; }

        protected override void OnStart()
        {
            _button.onClick.AddListener(OnToggleClick);
        }

        public void SetBodyText(string body)
        {
            _articleBodyText.Text = body.ConvertHtmlTags();
        }

        public TextElement GetArticleBodyTextElement()
        {
            return _articleBodyText;
        }

        public void HideBody()
        {
            _articleBodyText.gameObject.SetActive(false);
        }

        private void OnToggleClick()
        {
            var show = !_articleBodyText.gameObject.activeSelf;
            _articleBodyText.gameObject.SetActive(show);
            SelnoDex.TriggerEvent(new SelnoDexEventArgs(Text, show ? SelnoDexEventType.ToggleOn : SelnoDexEventType.ToggleOff));
        }

        public override void ApplyTheme()
        {
            _textField.font = Theme.TitleFont;
            _textField.fontSize = Theme.ButtonFontSize;
            _textField.color = Theme.ArticleForegroundColor;
            BackgroundColor = Theme.ArticleBackgroundColor;
        }
    }
}

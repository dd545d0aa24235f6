using UnityEngine;
using UnityEngine.UI;

namespace JalveLix
{
    /// <summary>
    /// Opens an e-mail to customer service, with the version and the user under the body.
    /// </summary>
    public class ContactButtonElement : TextElement
    {
        private const string MailFormat = "mailto:{0}?subject={1}&body={2}";

        [SerializeField]
        private Button _button;

        protected override void OnStart()
        {
            Text = SelnoDexSettings.ContactSettings.ContactElementButtonText;
            _button.onClick.AddListener(OnContactClick);
        }

        private void OnContactClick()
        {
            SelnoDexContactSettings settings = SelnoDexSettings.ContactSettings;
            SelnoDex.TriggerEvent(new SelnoDexEventArgs("Contact", SelnoDexEventType.Interaction));

            var body = string.Format("{0}\n\n\n{1}\n{2} {3}", settings.BodyText, settings.VersionText, SelnoDexSettings.UserId, SelnoDexSettings.Username);
            Application.OpenURL(string.Format(MailFormat, settings.CustomerServiceEmail, settings.SubjectText.Escape(), body.Escape()));
        }

        public override void ApplyTheme()
        {
            _textField.font = Theme.TitleFont;
            _textField.fontSize = Theme.ButtonFontSize;
            _textField.color = Theme.GenericButtonForegroundColor;
            BackgroundColor = Theme.GenericButtonBackgroundColor;
        }
    }
}

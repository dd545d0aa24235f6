/*
 * Footer panel of the help center that fills its title and body from the contact settings when it
 * starts and gives other code access to its social bar and contact button. Text set through either
 * property goes through ConvertHtmlTags first, so HTML from the settings shows as plain or rich
 * text.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace JalveLix
{
    public class FooterBarElement : BaseElement
    {
        [SerializeField]
        private TitleElement _titleText;

        [SerializeField]
        private TextElement _bodyText;

        [SerializeField]
        private SocialBarElement _socialBar;

        [SerializeField]
        private ContactButtonElement _contactButton;

        protected override void OnStart()
        {
            SelnoDexContactSettings contactSettings = SelnoDexSettings.ContactSettings;

            TitleText = contactSettings.ContactElementTitleText;
            BodyText = contactSettings.ContactElementBodyText;
        }

        public string TitleText
        {
            get { return _titleText.Text; }
            // The getter returns the converted text, so reading it back does not give the original
            // HTML.
            set { _titleText.Text = value.ConvertHtmlTags(); }
        }
        public string BodyText
        {
            get { return _bodyText.Text; }
            set { _bodyText.Text = value.ConvertHtmlTags(); }
        }

        public SocialBarElement SocialBarElement { get { return _socialBar; } }

        public ContactButtonElement ContactButtonElement { get { return _contactButton; } }

        public override void ApplyTheme()
        {
            BackgroundColor = Theme.GenericElementBackgroundColor;
        }
    }
}

/*
 * Row of three link buttons. Each button reports an interaction event and then opens an address
 * from the social settings captured at start. Element names pass through ApplyEventFormatting, so
 * listeners receive "twitter", "facebook" or "website" as the element.
 */
using UnityEngine;

namespace JalveLix
{
    public class SocialBarElement : BaseElement
    {
        [SerializeField]
        private GenericButton _twitterButton;

        [SerializeField]
        private GenericButton _facebookButton;

        [SerializeField]
        private GenericButton _websiteButton;

        private SelnoDexSocialSettings _settings;

        /// <summary>
        /// The settings object is captured here. Replacing SelnoDexSettings.SocialSettings
        /// afterwards does not affect this bar.
        /// </summary>
        protected override void OnStart()
        {
            _settings = SelnoDexSettings.SocialSettings;

            _twitterButton.OnClick.AddListener(OnTwitterClick);
            _facebookButton.OnClick.AddListener(OnFacebookClick);
            _websiteButton.OnClick.AddListener(OnWebsiteClick);
        }

        private void OnTwitterClick()
        {
            // Listeners get the event before OpenURL hands the address to the platform.
            SelnoDex.TriggerEvent(new SelnoDexEventArgs("Twitter", SelnoDexEventType.Interaction));
            Application.OpenURL(_settings.TwitterProfileAddress);
        }

        private void OnFacebookClick()
        {
            SelnoDex.TriggerEvent(new SelnoDexEventArgs("Facebook", SelnoDexEventType.Interaction));
            Application.OpenURL(_settings.FacebookProfileAddress);
        }

        private void OnWebsiteClick()
        {
            SelnoDex.TriggerEvent(new SelnoDexEventArgs("Website", SelnoDexEventType.Interaction));
            Application.OpenURL(_settings.WebsiteAddress);
        }

        public override void ApplyTheme()
        {
            // Only the bar's background is themed here; the buttons' colors are not touched.
            BackgroundColor = Theme.GenericElementBackgroundColor;
        }
    }
}

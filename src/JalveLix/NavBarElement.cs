/*
 * Top bar of the help center with a title, a back button and a done button. On start it wires both
 * buttons and takes its title from the settings. Done closes the help center, and Back pops the
 * navigation stack, which also closes it from the root view. NavigationController calls
 * HideBackButton and ShowBackButton as the current view changes.
 */
using ReactableMVP;
using UnityEngine;

namespace JalveLix
{
    public class NavBarElement : TitleElement
    {
        [SerializeField]
        private GenericButton _backButton;

        [SerializeField]
        private GenericButton _doneButton;

        protected override void OnStart()
        {
            _doneButton.OnClick.AddListener(OnDoneClick);
            _backButton.OnClick.AddListener(OnBackClick);

            Text = SelnoDexSettings.NavBarElementTitleText;
        }

        public void HideBackButton()
        {
            // Disables the button component and deactivates its icon object; ShowBackButton undoes
            // both steps.
            _backButton.enabled = false;
            _backButton.ButtonIcon.gameObject.SetActive(false);
        }

        public void ShowBackButton()
        {
            _backButton.enabled = true;
            _backButton.ButtonIcon.gameObject.SetActive(true);
        }

        private void OnDoneClick()
        {
            SelnoDex.Close();
        }

        private void OnBackClick()
        {
            SelnoDex.Instance.Navigation.Pop();
        }

        public override void ApplyTheme()
        {
            _textField.font = Theme.TitleFont;
            _textField.fontSize = Theme.TitleFontSize;
            _textField.color = Theme.NavbarForegroundColor;
            _doneButton.ButtonIcon.color = Theme.NavbarForegroundColor;
            _backButton.ButtonIcon.color = Theme.NavbarForegroundColor;
            // The buttons take the bar's own background color so they match it.
            _doneButton.BackgroundColor = Theme.NavbarBackgroundColor;
            _backButton.BackgroundColor = Theme.NavbarBackgroundColor;
            BackgroundColor = Theme.NavbarBackgroundColor;
        }
    }
}

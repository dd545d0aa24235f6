/*
 * Overlay that shows a loading or error message over the help center content. Show activates the
 * object and applies a state, which sets the text and colors from the theme. The error state also
 * schedules Hide after five seconds, and any later Show cancels that pending Hide.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JalveLix
{
    public class PreloaderElement : BaseElement
    {
        public enum PreloaderState
        {
            Hidden,
            Loading,
            Error
        }

        private PreloaderState _state;

        [SerializeField]
        private Text _loadingTextField;

        [SerializeField]
        private string _loadingStateText = "Loading";

        [SerializeField]
        private string _errorStateText = "Error retrieving content";

        public void Show()
        {
            Show(PreloaderState.Loading);
        }

        public void Show(string customLoadingText)
        {
            Show(PreloaderState.Loading);
            // Replaces the text set by the Loading state; a custom text of Articles shows
            // "Loading: Articles" with the default state text.
            _loadingTextField.text = string.Format("{0}: {1}", _loadingStateText, customLoadingText);
        }

        public void Show(PreloaderState state)
        {
            // With no theme assigned yet, Init runs first so State can read its colors from Theme.
            if (Theme == null)
            {
                Init();
            }

            // Cancels an auto-hide left by an earlier error so it cannot hide this new display.
            CancelInvoke("Hide");

            gameObject.SetActive(true);
            State(state);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private void State(PreloaderState state)
        {
            _state = state;
            switch (_state)
            {
                case PreloaderState.Hidden:
                    // Hidden clears the text and uses the loading colors but leaves the object
                    // active; only Hide deactivates it.
                    _loadingTextField.text = string.Empty;
                    BackgroundColor = Theme.PreloaderLoadingBackgroundColor;
                    _loadingTextField.color = Theme.PreloaderLoadingForegroundColor;
                    break;

                case PreloaderState.Loading:
                    _loadingTextField.text = _loadingStateText;
                    BackgroundColor = Theme.PreloaderLoadingBackgroundColor;
                    _loadingTextField.color = Theme.PreloaderLoadingForegroundColor;
                    break;

                case PreloaderState.Error:
                    _loadingTextField.text = _errorStateText;
                    BackgroundColor = Theme.PreloaderErrorBackgroundColor;
                    _loadingTextField.color = Theme.PreloaderErrorForegroundColor;
                    TriggerAutoHide(5f);
                    break;
            }
        }

        private void TriggerAutoHide(float delay)
        {
            // Invoke finds the method by its name, so renaming Hide silently breaks the auto-hide.
            Invoke("Hide", delay);
        }

        public override void ApplyTheme()
        {
            _loadingTextField.font = Theme.TitleFont;
            _loadingTextField.fontSize = Theme.BodyFontSize;
            _loadingTextField.color = Theme.PreloaderLoadingForegroundColor;
            BackgroundColor = Theme.PreloaderLoadingBackgroundColor;
        }
    }
}

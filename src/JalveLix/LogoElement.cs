/*
 * Tints the logo image and its background with the theme's logo colors whenever the theme is
 * applied.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JalveLix
{
    public class LogoElement : BaseElement
    {
        [SerializeField]
        protected Image _logoImage;

        public override void ApplyTheme()
        {
            _logoImage.color = Theme.LogoForegroundColor;
            BackgroundColor = Theme.LogoBackgroundColor;
        }
    }
}

/*
 * ScriptableObject that holds the visual theme. It stores fonts, font sizes and a background and
 * foreground color pair for each kind of element, all set in the serialized asset and read through
 * getter properties. The constants name where the asset and the font files live. Only the two
 * fonts have setters; every color and size is read-only from code and can change only through the
 * serialized asset.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JalveLix
{

    [Serializable]
    public class SelnoDexTheme : ScriptableObject
    {
        /// <summary>
        /// Pieces of the theme asset's location: joined, they give "SelnoDexTheme.asset" inside a
        /// "Themes" folder.
        /// </summary>
        public const string ThemeFolder = "Themes";
        public const string ThemeAssetName = "SelnoDexTheme";
        public const string ThemeAssetExtension = ".asset";

        /// <summary>
        /// Paths of the title and body font files, relative to the project root.
        /// </summary>
        public const string TitleFontFile = "Assets/Libraries/SelnoDex/Fonts/MAG-Medium.otf";
        public const string BodyFontFile = "Assets/Libraries/SelnoDex/Fonts/Brandon_reg.otf";
        /// <summary>
        /// The attribute above the blank line still applies to _titleFont, so that field is
        /// serialized.
        /// </summary>
        [SerializeField]

        private Font _titleFont;

        [SerializeField]
        private Font _bodyFont;

        /// <summary>
        /// Each attribute here covers both fields in its declaration. The initializers are the
        /// values a new asset starts with; a saved asset keeps its own serialized values.
        /// </summary>
        [SerializeField]
        private Color _genericElementBackgroundColor = new Color(0.85f, 0.85f, 0.85f),
                      _genericElementForegroundColor = new Color(0.19f, 0.19f, 0.19f);

        [SerializeField]
        private Color _genericButtonBackgroundColor = Color.white,
                      _genericButtonForegroundColor = new Color(0.19f, 0.19f, 0.19f);

        /// <summary>
        /// The category and article pairs put light text on dark backgrounds, the reverse of the
        /// generic and text pairs.
        /// </summary>
        [SerializeField]
        private Color _categoryBackgroundColor = new Color(0.06f, 0.18f, 0.2f),
                      _categoryForegroundColor = new Color(0.84f, 0.89f, 0.91f);

        [SerializeField]
        private Color _articleBackgroundColor = new Color(0.31f, 0.2f, 0.35f),
                      _articleForegroundColor = new Color(0.86f, 0.83f, 0.88f);

        [SerializeField]
        private Color _titleBackgroundColor = new Color(0.3f, 0.3f, 0.3f),
                      _titleForegroundColor = Color.white;

        /// <summary>
        /// Text shares the generic element background of 0.85 per channel but uses a lighter
        /// foreground, 0.3 instead of 0.19.
        /// </summary>
        [SerializeField]
        private Color _textBackgroundColor = new Color(0.85f, 0.85f, 0.85f),
                      _textForegroundColor = new Color(0.3f, 0.3f, 0.3f);

        [SerializeField]
        private Color _logoBackgroundColor = new Color(0.49f, 0.49f, 0.49f),
                      _logoForegroundColor = Color.white;

        /// <summary>
        /// The navbar is white on the same 0.19 grey that generic elements use for their text.
        /// </summary>
        [SerializeField]
        private Color _navbarForegroundColor = Color.white,
                      _navbarBackgroundColor = new Color(0.19f, 0.19f, 0.19f);

        /// <summary>
        /// There are two pairs here, one for the preloader's loading look and one for its error
        /// look.
        /// </summary>
        [SerializeField]
        private Color _preloaderLoadingBackgroundColor = new Color(0.2f, 0.2f, 0.2f),
                      _preloaderLoadingForegroundColor = new Color(0.55f, 0.55f, 0.55f);

        [SerializeField]
        private Color _preloaderErrorBackgroundColor = new Color(0.82f, 0.2f, 0.2f),
                      _preloaderErrorForegroundColor = new Color(1f, 0.55f, 0.55f);

        /// <summary>
        /// Overlay has only a background color.
        /// </summary>
        [SerializeField]
        private Color _overlayBackgroundColor = new Color(0.85f, 0.85f, 0.85f);

        /// <summary>
        /// Titles and buttons both default to 23, body text to 20.
        /// </summary>
        [SerializeField]
        private int _titleFontSize = 23;

        [SerializeField]
        private int _bodyFontSize = 20;

        [SerializeField]
        private int _buttonFontSize = 23;

        public Font TitleFont
        {
            get { return _titleFont; }
            set { _titleFont = value; }
        }

        public Font BodyFont
        {
            get { return _bodyFont; }
            set { _bodyFont = value; }
        }

        public int BodyFontSize { get { return _bodyFontSize; } }
        public int TitleFontSize { get { return _titleFontSize; } }
        public Color GenericElementBackgroundColor { get { return _genericElementBackgroundColor; } }
        public Color GenericElementForegroundColor { get { return _genericElementForegroundColor; } }
        public Color CategoryBackgroundColor { get { return _categoryBackgroundColor; } }
        public Color CategoryForegroundColor { get { return _categoryForegroundColor; } }

        public Color TitleBackgroundColor { get { return _titleBackgroundColor; } }
        public Color TitleForegroundColor { get { return _titleForegroundColor; } }
        public Color TextBackgroundColor { get { return _textBackgroundColor; } }
        public Color TextForegroundColor { get { return _textForegroundColor; } }

        public Color ArticleBackgroundColor { get { return _articleBackgroundColor; } }
        public Color ArticleForegroundColor { get { return _articleForegroundColor; } }

        /// <summary>
        /// The getters return the serialized fields as they are. Color is a struct, so a caller
        /// gets a copy and cannot change the theme through it.
        /// </summary>
        public Color GenericButtonBackgroundColor { get { return _genericButtonBackgroundColor; } }

        public int ButtonFontSize { get { return _buttonFontSize; } }
        public Color LogoForegroundColor { get { return _logoForegroundColor; } }
        public Color LogoBackgroundColor { get { return _logoBackgroundColor; } }
        public Color GenericButtonForegroundColor { get { return _genericButtonForegroundColor; } }
        public Color OverlayBackgroundColor { get { return _overlayBackgroundColor; } }
        public Color NavbarForegroundColor { get { return _navbarForegroundColor; } }
        public Color NavbarBackgroundColor { get { return _navbarBackgroundColor; } }
        public Color PreloaderLoadingBackgroundColor { get { return _preloaderLoadingBackgroundColor; } }
        public Color PreloaderErrorBackgroundColor { get { return _preloaderErrorBackgroundColor; } }
        public Color PreloaderLoadingForegroundColor { get { return _preloaderLoadingForegroundColor; } }
        public Color PreloaderErrorForegroundColor { get { return _preloaderErrorForegroundColor; } }

        /// <summary>
        /// Empty Unity callback; the asset does no setup when it loads.
        /// </summary>
        private void OnEnable()
        {

        }


    }
}

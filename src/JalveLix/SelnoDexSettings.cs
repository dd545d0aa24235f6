using UnityEngine;

namespace JalveLix
{
    /// <summary>
    /// Settings ScriptableObject holding different setup values.
    /// </summary>
    public class SelnoDexSettings : ScriptableObject
    {
        #region Fields and Properties

        /// <summary>
        /// The asset loads from Resources at SelnoDex/SelnoDexSettings, without the extension.
        /// </summary>
        private const string SettingsFolder = "SelnoDex";
        private const string SettingsAssetName = "SelnoDexSettings";
        private const string SettingsAssetExtension = ".asset";
        /// <summary>
        /// {0} is the game's string id and {1} the language. For example, "en-us" ends the path in
        /// help_center/en-us/.
        /// </summary>
        private const string ZendeskApi = "https://{0}.zendesk.com/api/v2/help_center/{1}/";

        // Culture name, default is "en-us".
        public static string Language = DefaultLanguageCultureName;
        private const string DefaultLanguageCultureName = "en-us";

        /// <summary>
        /// UserId, Username and Language are static and set by SelnoDex.Open. They are not stored
        /// in the asset.
        /// </summary>
        public static long UserId { get; set; }

        public static string Username { get; set; }

        private static SelnoDexSettings _instance;

        // SelnoDexSettings instance.
        private static SelnoDexSettings Instance
        {
            get
            {
                // Without the asset in Resources, a fresh instance with field defaults is used and
                // is not saved. The setters change only this in-memory copy.
                if (_instance == null)
                {
                    _instance = Resources.Load<SelnoDexSettings>(string.Format("{0}/{1}", SettingsFolder, SettingsAssetName));

                    if (_instance == null)
                    {
                        _instance = CreateInstance<SelnoDexSettings>();
                    }
                }
                return _instance;
            }
        }

        // You can add a different set of ID with their different values
        private static readonly string[] GameStringId =
        {
            "ruzzlegame",
            "wordbrain",
            "wordbrain2",
            "potionpop",
            "wordalot",
            "storymatch",
            "worddomination",
            "meldenix"
        };

        // Game ID
        [SerializeField]
        private Game _gameId;

        // SelnoDexTheme asset holding values for fonts, colors, etc.
        [SerializeField]
        private SelnoDexTheme _theme;

        // Contact settings
        [SerializeField]
        private SelnoDexContactSettings _contactSettings;

        // Social settings
        [SerializeField]
        private SelnoDexSocialSettings _socialSettings;

        // Nav Bar Element header title text.
        [SerializeField]
        private string _navBarElementTitleText = "Help Center";

        // Frame rate setting
        [SerializeField]
        private int _frameRate = 60;

        // Help desk address format, with the placeholders of ZendeskApi.
        [SerializeField]
        private string _zendeskApiFormat = ZendeskApi;
        #endregion

        /// <summary>
        /// The order must match GameStringId, because GetZendeskApiUrl indexes that array by the
        /// enum's integer value.
        /// </summary>
        public enum Game { Ruzzle, Wordbrain, Wordbrain2, PotionPop, Wordalot, StoryMatch, WordDomination, Mag }

        public static string GetGameStringId(int index)
        {
            // An index outside the array throws IndexOutOfRangeException.
            return GameStringId[index];
        }

        public static string GetZendeskApiUrl()
        {
            // No need to escape domain and language
            return string.Format(ZendeskApiFormat, GameStringId[(int)GameId], Language);
        }

        public static SelnoDexContactSettings ContactSettings
        {
            get { return Instance._contactSettings; }
            set { Instance._contactSettings = value; }
        }

        public static SelnoDexSocialSettings SocialSettings
        {
            get { return Instance._socialSettings; }
            set { Instance._socialSettings = value; }
        }

        public static SelnoDexTheme Theme
        {
            get { return Instance._theme; }
            set { Instance._theme = value; }
        }

        public static int FrameRate
        {
            get { return Instance._frameRate; }
            set { Instance._frameRate = value; }
        }

        public static string NavBarElementTitleText
        {
            get { return Instance._navBarElementTitleText; }
            set { Instance._navBarElementTitleText = value; }
        }

        public static string ZendeskApiFormat
        {
            get { return Instance._zendeskApiFormat; }
            set { Instance._zendeskApiFormat = value; }
        }

        public static Game GameId
        {
            get { return Instance._gameId; }
            set { Instance._gameId = value; }
        }
    }
}

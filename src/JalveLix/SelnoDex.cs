/*
 * Single persistent entry point that opens and closes the help center. Awake keeps the first
 * instance across scene loads and destroys later copies, and the static Open, Close and
 * TriggerEvent members forward to that instance. Opening saves the game's frame rate, applies the
 * help center rate, stores the user data in SelnoDexSettings, shows the container, raises an open
 * event and pushes the main view. Closing restores the rate, raises a close event and hides the
 * container.
 */
using UnityEngine;

namespace JalveLix
{
    /// <summary>
    /// SelnoDex main script 
    /// </summary>
    public class SelnoDex : MonoBehaviour
    {
        private int _originalFrameRate;

        public const string Tag = "Support Center";

        [SerializeField]
        private GameObject _container;

        [SerializeField]
        private NavigationController _navigation;

        [SerializeField]
        private ElementSource _elementSource;

        public delegate void SelnoDexEvent(object sender, SelnoDexEventArgs args);

        public static event SelnoDexEvent OnInteraction;

        public static SelnoDex Instance { get; private set; }

        public ElementSource ElementSource { get { return _elementSource; } }

        public NavigationController Navigation { get { return _navigation; } }

        private void Awake()
        {
            if (Instance != null)
            {
                Destroy(gameObject);
                return;
            }

            if (GetComponent<Dispatcher>() == null)
            {
                gameObject.AddComponent<Dispatcher>();
            }

            DontDestroyOnLoad(gameObject);
            Instance = this;
        }

        private void OnDestroy()
        {
            // A duplicate destroyed in Awake also reaches here and must not clear the live
            // instance.
            if (Instance != this)
            {
                return;
            }

            Instance = null;
        }

        public static bool IsOpen
        {
            // The static members go through Instance, so a SelnoDex must already exist in the
            // scene.
            get { return Instance._container.activeInHierarchy; }
        }

        public static void Open(long userId, string language, string username)
        {
            Instance.OpenSelnoDex(userId, language, username);
        }

        /// <summary>
        /// Username becomes null because OpenSelnoDex defaults it.
        /// </summary>
        public static void Open(long userId, string language)
        {
            Instance.OpenSelnoDex(userId, language);
        }

        public static void Open(long userId)
        {
            // Reuses the language already in SelnoDexSettings: the default culture or the last one
            // passed to Open.
            Instance.OpenSelnoDex(userId, SelnoDexSettings.Language);
        }

        public static void Close()
        {
            Instance.CloseSelnoDex();
        }

        public static void TriggerEvent(SelnoDexEventArgs args)
        {
            // With no subscribers nothing happens, and the sender is always the current Instance.
            if (OnInteraction != null)
            {
                OnInteraction(Instance, args);
            }
        }

        // Opens SelnoDex
        private void OpenSelnoDex(long userId, string language, string username = null)
        {
            // A second Open while open keeps the game's rate, not the help center's.
            if (!IsOpen)
            {
                _originalFrameRate = Application.targetFrameRate;
            }
            Application.targetFrameRate = SelnoDexSettings.FrameRate;

            SelnoDexSettings.UserId = userId;
            SelnoDexSettings.Language = language;
            SelnoDexSettings.Username = username;

            _container.SetActive(true);
            TriggerEvent(new SelnoDexEventArgs("Main", SelnoDexEventType.SelnoDexOpen));
            // The main view model uses this object's instance id, Tag as its name and an empty
            // description; Push reuses the main view if it is already on top.
            _navigation.Push<HelpCenterMainViewController>(new HelpCenterViewModel(GetInstanceID(), Tag, string.Empty));
        }

        // Closes SelnoDex
        private void CloseSelnoDex()
        {
            Application.targetFrameRate = _originalFrameRate;
            TriggerEvent(new SelnoDexEventArgs("Main", SelnoDexEventType.SelnoDexClose));
            _container.SetActive(false);
        }
    }
}

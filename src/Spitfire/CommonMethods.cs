using UnityEngine;

namespace Spitfire
{
    public static class CommonMethods
    {
        /// <summary>
        /// A setting from the game server, as the game keeps them in PlayerPrefs.
        /// </summary>
        public static string GetSettingProperty(string key, string defaultValue)
        {
            return PlayerPrefs.GetString(key, defaultValue);
        }
    }
}

using UnityEngine;

namespace Gameworks
{
    /// <summary>
    /// The one T in the scene, found or made on first use.
    /// </summary>
    public static class Singleton<T> where T : MonoBehaviour
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = Object.FindObjectOfType<T>();
                }
                if (_instance == null)
                {
                    _instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
                return _instance;
            }
        }
    }
}

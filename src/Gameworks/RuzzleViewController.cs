using UnityEngine;

namespace Gameworks
{
    /// <summary>
    /// A popup's view, shown and hidden by the NavigationManager.
    /// </summary>
    public class RuzzleViewController : MonoBehaviour
    {
        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
    }
}

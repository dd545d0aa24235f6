/*
 * Open pushes the view controller that Awake stored in a static field onto the navigation stack,
 * so it needs an awoken instance, the latest one to wake; PopViewClicked pops the stack.
 */
using Gameworks;
using UnityEngine;

namespace Spitfire
{
    /// <summary>
    /// The team play tutorial's screen.
    /// </summary>
    [RequireComponent(typeof(RuzzleViewController))]
    public class TeamTutorialController : MonoBehaviour
    {
        private static RuzzleViewController s_viewController;

        public static void Open()
        {
            Singleton<NavigationManager>.Instance.Push(s_viewController);
        }

        private void Awake()
        {
            s_viewController = GetComponent<RuzzleViewController>();
        }

        public void PopViewClicked()
        {
            Singleton<NavigationManager>.Instance.Pop();
        }
    }
}

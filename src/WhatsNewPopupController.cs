/*
 * Awake keeps the What's New view controller in a static field, so the static Open can push it and
 * PopViewClicked pops it.
 */
using Gameworks;
using UnityEngine;

[RequireComponent(typeof(RuzzleViewController))]
public class WhatsNewPopupController : MonoBehaviour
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

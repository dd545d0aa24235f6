/*
 * Static gate for the What's New popup; ShouldShowPopup returns false, so TryShowWhatsNewPopup
 * never opens the popup and always returns false.
 */
using UnityEngine;

public class WhatsNewPopupManager
{
    private const string _hasShownBeforeKey = "hasShownWhatsNewPopupBefore";

    public static bool TryShowWhatsNewPopup()
    {
        if (ShouldShowPopup())
        {
            ShowPopup();
            return true;
        }

        return false;
    }

    private static bool ShouldShowPopup()
    {
        return false;
    }

    private static void ShowPopup()
    {
        WhatsNewPopupController.Open();
    }
}

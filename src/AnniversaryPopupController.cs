using Gameworks;
using Spitfire;
using System;
using UnityEngine;

[RequireComponent(typeof(RuzzleViewController))]
public class AnniversaryPopupController : MonoBehaviour
{
    private const string HasShownBeforeKey = "hasShownTeamPlayPopupBefore";

    private static RuzzleViewController _sViewController;

    [SerializeField]
    private string _url;
    
    /// <summary>
    /// Relies on Awake having already stored the view controller; until then the static field is
    /// unset.
    /// </summary>
    public static void Open()
    {
        Singleton<NavigationManager>.Instance.Push(_sViewController);
    }

    void Awake()
    {
        _sViewController = GetComponent<RuzzleViewController>();
    }

    public static bool TryShowAnniversaryPopup()
    {
        if (ShouldShowPopup())
        {
            Open();
            return true;
        }
        return false;
    }

    //Don't show before date, don't show after date, show max 1 time.
    //Date needs to be yyyy-mm-dd
    private static bool ShouldShowPopup()
    {
        //Check if date is between expected interval
        var startDateText = CommonMethods.GetSettingProperty("unityFiveYearAnniversaryPopupStartDate", "2017-03-30");
        // ParseExact throws on text not in yyyy-MM-dd form, so a malformed setting raises instead
        // of hiding the popup.
        var startDate = DateTime.ParseExact(startDateText, "yyyy-MM-dd", null);
        if (DateTime.Compare(DateTime.Today, startDate) < 0)
        {
            return false;
        }

        var endDateText = CommonMethods.GetSettingProperty("unityFiveYearAnniversaryPopupLastDay", "2017-04-07");
        var endDate = DateTime.ParseExact(endDateText, "yyyy-MM-dd", null);
        // Today is at midnight, so the last day counts: with 2017-04-07 the popup can still show
        // that whole day.
        if (DateTime.Compare(DateTime.Today, endDate) > 0)
        {
            return false;
        }

        //Don't show multiple times.

        if (PlayerPrefsX.GetBool(HasShownBeforeKey))
        {
            return false;
        }

        //Set flag to true, to make sure it's not shown again.
        PlayerPrefsX.SetBool(HasShownBeforeKey, true);
        // The flag is saved before Open runs, so the popup counts as shown from here on.
        return true;
    }

    public void PopViewClicked()
    {
        Singleton<NavigationManager>.Instance.Pop();
    }

    public void OpenURL()
    {
        Application.OpenURL(_url);
    }
}

using Gameworks;
using Spitfire;
using System;
using UnityEngine;

[RequireComponent(typeof(RuzzleViewController))]
public class TeamPlayAnnouncementPopup : MonoBehaviour
{
    //Showing popup for teamplay.
    private const string HasShownBeforeKey = "hasShownTeamPlayAnnouncementPopupBefore";

    private static RuzzleViewController _viewController;
    
    public static void Open()
    {
        Singleton<NavigationManager>.Instance.Push(_viewController);
    }

    void Awake()
    {
        _viewController = GetComponent<RuzzleViewController>();
    }

    public static bool TryShowPopup()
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
        //Don't show multiple times.
        if (PlayerPrefsX.GetBool(HasShownBeforeKey))
        {
            return false;
        }

        //Don't show for players already in teamply.
        if (TeamplayHelper.IsInTeam())
        {
            // Team members return before the flag is saved, so a player who leaves a team inside
            // the window can still see it once.
            return false;
        }

        //Check if date is between expected interval
        var startDateText = CommonMethods.GetSettingProperty("unityTeamPlayAnnouncementStartDate", "2017-04-08");
        var startDate = DateTime.ParseExact(startDateText, "yyyy-MM-dd", null);
        if (DateTime.Compare(DateTime.Today, startDate) < 0)
        {
            return false;
        }

        var endDateText = CommonMethods.GetSettingProperty("unityTeamPlayAnnouncementLastDay", "2017-04-30");
        var endDate = DateTime.ParseExact(endDateText, "yyyy-MM-dd", null);
        // Both bounds are inclusive, because Today and the parsed dates are all at midnight.
        if (DateTime.Compare(DateTime.Today, endDate) > 0)
        {
            return false;
        }

        //Set flag to true, to make sure it's not shown again.
        PlayerPrefsX.SetBool(HasShownBeforeKey, true);
        // The flag is saved before Open runs, so the popup counts as shown from here on.
        return true;
    }

    /// <summary>
    /// This popup is not popped first, so it stays on the navigation stack beneath the tutorial.
    /// </summary>
    public void OpenTeamPlay()
    {
        TeamTutorialController.Open();
    }

    public void Pop()
    {
        Singleton<NavigationManager>.Instance.Pop();
    }
}

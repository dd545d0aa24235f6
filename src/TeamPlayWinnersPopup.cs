/*
 * Shows the team-play winners popup at most once per configured period. GetData reads a JSON
 * setting of periods and a link, with a built-in default, and JsonUtility turns it into PeriodJson
 * strings that GetPeriods parses into Period dates. ShouldShowPopup finds the period containing
 * today and compares its name with the one last stored in PlayerPrefs. Awake must run before the
 * static Open, because Open pushes the view controller that Awake stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gameworks;
using Spitfire;
using UnityEngine;

[RequireComponent(typeof(RuzzleViewController))]
public class TeamPlayWinnersPopup : MonoBehaviour
{
    /// <summary>
    /// PlayerPrefs key for the name of the last period in which the popup was shown; a new period's
    /// name differs, so the popup can show again.
    /// </summary>
    private const string ShownInPeriod = "lastShownTeamPlayWinnersPeriod";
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

    //Show only once during period.
    private static bool ShouldShowPopup()
    {
        var data = GetData();
        // Null when today falls inside none of the periods.
        var currentPeriod = data.GetCurrentPeriod();

        if (currentPeriod == null)
        {
            return false;
        }

        if (PlayerPrefs.GetString(ShownInPeriod).Equals(currentPeriod.GetPeriodName()))
        {
            return false;
        }

        //Set period  to make sure it's not shown again.
        PlayerPrefs.SetString(ShownInPeriod, currentPeriod.GetPeriodName());
        return true;
    }

    /// <summary>
    /// Reads and parses the setting again on every call, so OpenURL uses whatever link the setting
    /// holds when clicked.
    /// </summary>
    private static TeamPlayWinnerPopupData GetData()
    {
        var data = CommonMethods.GetSettingProperty("unityTeamPlayWinnerDates", "{\"periods\":[{\"startDate\":\"2017-04-10\", \"endDate\": \"2017-04-16\"},{\"startDate\":\"2017-04-17\", \"endDate\": \"2017-04-23\"},{\"startDate\":\"2017-04-24\", \"endDate\": \"2017-04-30\"},{\"startDate\":\"2017-05-01\", \"endDate\": \"2017-05-07\"}],\"url\":\"http://wordgame.example/\"}");
        return JsonUtility.FromJson<TeamPlayWinnerPopupData>(data);
    }

    public void OpenURL()
    {
        var data = GetData();
        Application.OpenURL(data.url);
    }

    public void Pop()
    {
        Singleton<NavigationManager>.Instance.Pop();
    }

    /// <summary>
    /// Not serializable; built only from PeriodJson by GetPeriods.
    /// </summary>
    private class Period
    {
        public DateTime startDate;
        public DateTime endDate;

        public string GetPeriodName()
        {
            // Joins both short-format dates with no separator, and their form depends on the
            // current culture.
            return startDate.ToShortDateString() + endDate.ToShortDateString();
        }
    }

    [Serializable]
    private class PeriodJson
    {
        public string startDate;
        public string endDate;
    }

    [Serializable]
    private class TeamPlayWinnerPopupData
    {
        public List<PeriodJson> periods;
        public string url;

        public Period GetCurrentPeriod()
        {
            // Both bounds are inclusive, so a period whose start and end are both today matches;
            // with overlapping periods, the first in the list wins.
            return GetPeriods().FirstOrDefault(x => x.startDate <= DateTime.Today && x.endDate >= DateTime.Today);
        }

        public List<Period> GetPeriods()
        {
            var result = new List<Period>();

            foreach (var period in periods)
            {
                // A string not in yyyy-MM-dd form throws FormatException out through
                // ShouldShowPopup.
                var startDate = DateTime.ParseExact(period.startDate, "yyyy-MM-dd", null);
                var endDate = DateTime.ParseExact(period.endDate, "yyyy-MM-dd", null);
                result.Add(new Period
                {
                    startDate = startDate,
                    endDate = endDate
                });
            }

            return result;
        }
    }
}

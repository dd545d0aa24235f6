using Gameworks;
using JalveLix;
using Spitfire;
using System;
using UnityEngine;
using UnityEngine.UI;

public class TeamPlayEmailSignupPopup : MonoBehaviour
{
    //Showing popup for teamplay.
    private const string HasShownBeforeKey = "hasShownTeamPlayEmailSignupBefore";

    private static RuzzleViewController _viewController;

    [SerializeField]
    private InputField _inputField;

    public static void Open()
    {
        Singleton<NavigationManager>.Instance.Push(_viewController);
    }

    /// <summary>
    /// Unlike the other popups, no RequireComponent ensures the view controller is present; it must
    /// be added to the object.
    /// </summary>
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

        //Check if date is between expected interval
        var startDateText = CommonMethods.GetSettingProperty("unityTeamPlayEmailSignupStartDate", "2017-04-08");
        var startDate = DateTime.ParseExact(startDateText, "yyyy-MM-dd", null);
        // Both bounds are inclusive, because Today and the parsed dates are all at midnight.
        if (DateTime.Compare(DateTime.Today, startDate) < 0)
        {
            return false;
        }

        var endDateText = CommonMethods.GetSettingProperty("unityTeamPlayEmailSignupLastDay", "2017-04-30");
        var endDate = DateTime.ParseExact(endDateText, "yyyy-MM-dd", null);
        if (DateTime.Compare(DateTime.Today, endDate) > 0)
        {
            return false;
        }

        //Set flag to true, to make sure it's not shown again.
        PlayerPrefsX.SetBool(HasShownBeforeKey, true);
        return true;
    }

    public void Submit()
    {
        // Only emptiness is checked; with empty input nothing is logged, but the popup still
        // closes.
        if (!_inputField.text.IsNullOrEmpty())
        {
            DavinciConnector.TrackVars vars = DavinciConnector.TrackVars.Create()
                .Add("email", _inputField.text);

            DavinciEvents.LogEvent2("RuzzleTeamPlayEmailSignup", vars);
        }
        Singleton<NavigationManager>.Instance.Pop();
    }

    public void Pop()
    {
        Singleton<NavigationManager>.Instance.Pop();
    }
}

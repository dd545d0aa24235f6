/*
 * Tests the popups' show rules through the host's Scene: each popup is given its dates in
 * PlayerPrefs, relative to today, and its TryShow call must return true only inside its window and
 * only once. PlayerPrefs are cleared before and after every test, so a popup's once-only mark does
 * not carry into the next test, and console output goes to a StringWriter so opened URLs and
 * logged events can be checked. Tap settles the scene after tapping, so the screen read next shows
 * the result.
 */
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The popups' jobs, through the host's scene; their settings are dates around today.
    /// </summary>
    public class PopupTests : IDisposable
    {
        private readonly TextWriter _console = Console.Out;
        private readonly StringWriter _log = new StringWriter();
        private readonly Scene _scene;

        public PopupTests()
        {
            PlayerPrefs.DeleteAll();
            Console.SetOut(_log);
            _scene = new Scene();
        }

        public void Dispose()
        {
            _scene.Dispose();
            PlayerPrefs.DeleteAll();
            Console.SetOut(_console);
        }

        private static string Day(int fromToday)
        {
            // Dates are stored as yyyy-MM-dd; Day(-1) is yesterday.
            return DateTime.Today.AddDays(fromToday).ToString("yyyy-MM-dd");
        }

        private static void Window(string prefix, string lastDay, int start, int end)
        {
            // Window("p", "LastDay", 1, 3) stores pStartDate as tomorrow and pLastDay as three
            // days ahead.
            PlayerPrefs.SetString(prefix + "StartDate", Day(start));
            PlayerPrefs.SetString(prefix + lastDay, Day(end));
        }

        private bool Tap(string label)
        {
            // Settles even when nothing was tapped, and reports whether the label was found.
            var tapped = _scene.Tap(label);
            _scene.Settle();
            return tapped;
        }

        [Fact]
        public void AnniversaryShowsOnceFromItsStartToItsLastDay()
        {
            // A window wholly in the future, then one wholly past, shows nothing.
            Window("unityFiveYearAnniversaryPopup", "LastDay", 1, 3);
            Assert.False(AnniversaryPopupController.TryShowAnniversaryPopup());
            Window("unityFiveYearAnniversaryPopup", "LastDay", -3, -1);
            Assert.False(AnniversaryPopupController.TryShowAnniversaryPopup());

            // A window of today alone shows the popup, so both ends count as inside; a second try
            // in the same window is refused.
            Window("unityFiveYearAnniversaryPopup", "LastDay", 0, 0);
            Assert.True(AnniversaryPopupController.TryShowAnniversaryPopup());
            Assert.Contains("Happy anniversary!", _scene.Screen());
            Assert.False(AnniversaryPopupController.TryShowAnniversaryPopup());

            Assert.True(Tap("Open URL"));
            Assert.Contains("OpenURL: https://wordgame.example/anniversary\n", _log.ToString());
            Assert.True(Tap("Close"));
            Assert.DoesNotContain("Happy anniversary!", _scene.Screen());
        }

        [Fact]
        public void AnnouncementShowsOnceToPlayersWithoutATeam()
        {
            Window("unityTeamPlayAnnouncement", "LastDay", -1, 1);
            // A saved team id keeps the announcement away, while an empty one counts as no team.
            PlayerPrefs.SetString(Spitfire.TeamplayHelper.TeamKey, "42");
            Assert.False(TeamPlayAnnouncementPopup.TryShowPopup());

            PlayerPrefs.SetString(Spitfire.TeamplayHelper.TeamKey, string.Empty);
            Assert.True(TeamPlayAnnouncementPopup.TryShowPopup());
            Assert.False(TeamPlayAnnouncementPopup.TryShowPopup());

            Assert.True(Tap("Open TeamPlay"));
            var screen = _scene.Screen();
            // The tutorial opens over the announcement and its title is expected second from the
            // end of the screen; the first Close shuts the tutorial and the second shuts the
            // announcement.
            Assert.Equal("Team play tutorial", screen[screen.Count - 2]);
            Assert.True(Tap("Close"));
            Assert.DoesNotContain("Team play tutorial", _scene.Screen());
            Assert.True(Tap("Close"));
            Assert.DoesNotContain("Team play is here!", _scene.Screen());
        }

        [Fact]
        public void EmailSignupLogsTheAddressItIsGiven()
        {
            Window("unityTeamPlayEmailSignup", "LastDay", 0, 0);
            Assert.True(TeamPlayEmailSignupPopup.TryShowPopup());
            Assert.False(TeamPlayEmailSignupPopup.TryShowPopup());

            // Type reports whether there was a field to type into.
            Assert.True(_scene.Type("player@mail.example"));
            Assert.True(Tap("Submit"));
            // The address is logged as an event line with an email parameter.
            Assert.Contains("Davinci event RuzzleTeamPlayEmailSignup: email=player@mail.example\n", _log.ToString());
            Assert.DoesNotContain("Get team play news by e-mail", _scene.Screen());

            // Open shows the popup without any date check.
            TeamPlayEmailSignupPopup.Open();
            _scene.Type(string.Empty);
            var logged = _log.ToString().Length;
            Assert.True(Tap("Submit"));
            // An empty address logs nothing, yet Submit still closes the popup.
            Assert.Equal(logged, _log.ToString().Length);
            Assert.DoesNotContain("Get team play news by e-mail", _scene.Screen());
        }

        [Fact]
        public void WinnersShowOnceInEachPeriod()
        {
            // Two periods in JSON; the doubled braces come out of string.Format as single ones.
            var format = "{{\"periods\":[{{\"startDate\":\"{0}\",\"endDate\":\"{1}\"}},{{\"startDate\":\"{2}\",\"endDate\":\"{3}\"}}],\"url\":\"https://wordgame.example/winners\"}}";
            // Both periods are over, so there is nothing to show.
            PlayerPrefs.SetString("unityTeamPlayWinnerDates", string.Format(format, Day(-9), Day(-5), Day(-4), Day(-1)));
            Assert.False(TeamPlayWinnersPopup.TryShowPopup());

            // The second period runs from today, so the popup shows once.
            PlayerPrefs.SetString("unityTeamPlayWinnerDates", string.Format(format, Day(-3), Day(-1), Day(0), Day(2)));
            Assert.True(TeamPlayWinnersPopup.TryShowPopup());
            Assert.False(TeamPlayWinnersPopup.TryShowPopup());
            Assert.True(Tap("Open URL"));
            Assert.Contains("OpenURL: https://wordgame.example/winners\n", _log.ToString());
            Assert.True(Tap("Close"));

            // Days later, the next period.
            PlayerPrefs.SetString("unityTeamPlayWinnerDates", string.Format(format, Day(-3), Day(-1), Day(0), Day(0)));
            // The current period now differs from the one already shown (same start, earlier end),
            // and the test expects the popup again, so the once-only mark follows the period.
            Assert.True(TeamPlayWinnersPopup.TryShowPopup());
        }

        [Fact]
        public void WhatsNewIsNotShownButOpensAndCloses()
        {
            // TryShow refuses here with nothing stored, while Open still brings the popup up.
            Assert.False(WhatsNewPopupManager.TryShowWhatsNewPopup());

            WhatsNewPopupController.Open();
            Assert.Contains("What's new", _scene.Screen());
            Assert.True(Tap("Close"));
            Assert.DoesNotContain("What's new", _scene.Screen());
        }
    }
}

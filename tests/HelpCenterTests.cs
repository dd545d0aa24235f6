/*
 * Checks the help center end to end: each test opens it through SelnoDex.Open, taps labels in the
 * host's Scene, lets the scene settle and reads the screen back as a list of strings, where
 * buttons show in brackets such as "[Done]". The constructor captures console output in a
 * StringWriter so opened URLs can be read back from the log, records every SelnoDex interaction
 * event in order, and builds a fresh scene; Dispose undoes all three and resets the contact
 * settings a test may have replaced. The Open, Tap and Escape helpers each settle before reading
 * the screen, so a test sees the result of any requests and frames its action started.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Example;
using JalveLix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The help center's jobs, through the host's scene, the help desk's stand-in and frames.
    /// </summary>
    public class HelpCenterTests : IDisposable
    {
        /// <summary>
        /// Kept so Dispose can put the real console back after the constructor has redirected it.
        /// </summary>
        private readonly TextWriter _console = Console.Out;
        private readonly StringWriter _log = new StringWriter();
        /// <summary>
        /// Interaction events in the order they were raised; tests read the first and the last
        /// ones.
        /// </summary>
        private readonly List<SelnoDexEventArgs> _events = new List<SelnoDexEventArgs>();
        private readonly Scene _scene;

        public HelpCenterTests()
        {
            Console.SetOut(_log);
            _scene = new Scene();
            // The event is static, so the handler has to come off in Dispose or it would keep
            // recording into this instance's list during later tests.
            SelnoDex.OnInteraction += Record;
        }

        public void Dispose()
        {
            SelnoDex.OnInteraction -= Record;
            _scene.Dispose();
            // Tests replace the static contact settings through reflection; a fresh default keeps
            // that change from reaching the next test.
            SelnoDexSettings.ContactSettings = new SelnoDexContactSettings();
            Console.SetOut(_console);
        }

        private void Record(object sender, SelnoDexEventArgs args)
        {
            _events.Add(args);
        }

        private List<string> Open(string language)
        {
            // The 1 and "Player" passed here come back at the end of the support email body
            // checked in ContactAndSocialButtonsOpenTheirAddresses.
            SelnoDex.Open(1, language, "Player");
            _scene.Settle();
            return _scene.Screen();
        }

        private List<string> Tap(string label)
        {
            // The label is the failure message, so a tap on a button that is not shown names the
            // button.
            Assert.True(_scene.Tap(label), label);
            _scene.Settle();
            return _scene.Screen();
        }

        private List<string> Escape()
        {
            Engine.PressKey(KeyCode.Escape);
            _scene.Settle();
            return _scene.Screen();
        }

        // The lines, one after another, on the screen.
        private static void AssertShown(List<string> screen, params string[] lines)
        {
            Assert.Contains(lines[0], screen);
            // Compares from the first occurrence of lines[0], taking no more entries than remain
            // on the screen, so a screen that ends early fails as a mismatch instead of throwing
            // from GetRange; with five screen lines, lines[0] at index 3 and three lines expected,
            // the range is min(3, 2) = 2 entries, which cannot equal three.
            Assert.Equal(lines, screen.GetRange(screen.IndexOf(lines[0]), Math.Min(lines.Length, screen.Count - screen.IndexOf(lines[0]))));
        }

        [Fact]
        public void OpenShowsCategoriesAndDoneClosesIt()
        {
            var contact = new SelnoDexContactSettings();
            // The private title is set to HTML; the screen must show it converted, with the class
            // attribute gone, <b> turned into a black color tag and the closing </p> turned into a
            // line break.
            typeof(SelnoDexContactSettings).GetField("_contactElementTitleText", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(contact, "<p class=\"x\">Still <b>stuck</b>?</p>");
            SelnoDexSettings.ContactSettings = contact;
            // A known rate before opening, so the check after Done can see that it was put back.
            Application.targetFrameRate = 30;

            var screen = Open("en-us");

            AssertShown(screen, "[Done]", "Help Center", "Support Center", "[Getting started]", "[Account & Purchases]");
            Assert.Contains("Still <color=#000000>stuck</color>?\r\n", screen);
            Assert.Contains(contact.ContactElementBodyText, screen);
            Assert.Equal(SelnoDexEventType.SelnoDexOpen, _events[0].Type);
            // While open, the help center runs at 60 frames a second.
            Assert.Equal(60, Application.targetFrameRate);

            Tap("Done");
            // Closing restores the rate that was set before opening.
            Assert.Equal(30, Application.targetFrameRate);
            Assert.Equal(SelnoDexEventType.SelnoDexClose, _events[_events.Count - 1].Type);
            Assert.False(SelnoDex.IsOpen);
        }

        [Fact]
        public void SingleCategoryLanguageStartsAtItsSections()
        {
            // This language holds one category, so the help center starts at its sections with no
            // Back to a category list, and Escape from there closes it.
            var screen = Open("sv");

            Assert.Contains("Kom igång", screen);
            Assert.Contains("[Så spelar du]", screen);
            Assert.DoesNotContain("[Back]", screen);
            Escape();
            Assert.False(SelnoDex.IsOpen);
        }

        [Fact]
        public void CategorySectionAndArticleShowTheirContent()
        {
            Open("en-us");
            var screen = Tap("Getting started");
            AssertShown(screen, "Getting started", "[How to play]", "[Scoring]");

            screen = Tap("How to play");
            AssertShown(screen, "How to play", "[How do I start a game?]", "[How long is a round?]");

            // The article body as rich text: the bold word becomes a black color tag and the list
            // items each begin with "• " with no break between them.
            var body = "Tap <color=#000000>Play</color> on the main screen.\r\nYou can:\r\n• play a friend• play a random opponent";
            Assert.Contains(body, Tap("How do I start a game?"));
            Assert.Equal(SelnoDexEventType.ToggleOn, _events[_events.Count - 1].Type);
            // A second tap on the same article closes it and records ToggleOff after the ToggleOn
            // of the first tap.
            Assert.DoesNotContain(body, Tap("How do I start a game?"));
            Assert.Equal(SelnoDexEventType.ToggleOff, _events[_events.Count - 1].Type);

            // Leaving the articles hides an open body.
            Tap("How do I start a game?");
            Tap("Back");
            Assert.DoesNotContain(body, Tap("How to play"));
        }

        [Fact]
        public void BackGoesOneScreenBackAndReusesLoadedScreens()
        {
            Open("en-us");
            Assert.Contains("[Back]", Tap("Getting started"));

            var screen = Escape();
            // Escape on a category goes back one screen without starting a request.
            Assert.Equal(0, RequestManager.Instance.PendingRequests);
            Assert.DoesNotContain("[Back]", screen);
            Assert.Contains("[Account & Purchases]", screen);

            _scene.Tap("Getting started");
            // The category was loaded before, so opening it again starts no request.
            Assert.Equal(0, RequestManager.Instance.PendingRequests);
            _scene.Settle();
            Tap("Back");

            _scene.Tap("Account & Purchases");
            // This category has not been loaded yet, so one request is pending until the scene
            // settles.
            Assert.Equal(1, RequestManager.Instance.PendingRequests);
            _scene.Settle();
            screen = _scene.Screen();
            Assert.Contains("[Profile]", screen);
            // The screen shows the new category's sections, not those of the category shown
            // before.
            Assert.DoesNotContain("[How to play]", screen);

            Tap("Back");
            // On the top screen there is no Back button at all.
            Assert.Null(_scene.Find("Back"));
            Escape();
            Assert.False(SelnoDex.IsOpen);
        }

        [Fact]
        public void PreloaderShowsLoadingAndErrors()
        {
            // A language the help desk does not hold.
            SelnoDex.Open(1, "xx");
            // Before the scene settles, the preloader shows its loading text.
            Assert.Contains("Loading: Support Center", _scene.Screen());
            _scene.Settle();
            // Once the failed request comes back, the error replaces the loading text.
            Assert.Contains("Error retrieving content", _scene.Screen());
            _scene.Wait(6f);
            // After six seconds of waiting the error is gone.
            Assert.DoesNotContain("Error retrieving content", _scene.Screen());
            Tap("Done");

            // With the help desk gone, a section's request fails and the screen goes back.
            Open("en-us");
            _scene.HelpDesk.Dispose();
            var screen = Tap("Getting started");
            Assert.Contains("Support Center", screen);
            // No Back button is left, so the failed section is not what is shown.
            Assert.DoesNotContain("[Back]", screen);
        }

        [Fact]
        public void ContactAndSocialButtonsOpenTheirAddresses()
        {
            Open("en-us");

            Tap("Send email");
            Tap("Twitter");
            Tap("Facebook");
            Tap("Website");

            var log = _log.ToString();
            // Subject and body are percent-escaped, with %0A for each line break, and the body
            // ends with 1.0 and then "1 Player", taken from Open's arguments; each logged line
            // ends with \n.
            Assert.Contains("OpenURL: mailto:support@helpdesk.example?subject=Support%20request&body=Please%2C%20describe%20your%20request%20below%3A%0A(type%20here)%3A%0A%0A%0A1.0%0A1%20Player\n", log);
            Assert.Contains("OpenURL: https://twitter.example/support\n", log);
            Assert.Contains("OpenURL: https://facebook.example/support\n", log);
            Assert.Contains("OpenURL: https://www.helpdesk.example\n", log);
            // The last four events name the tapped elements in tap order.
            Assert.Equal(new[] { "contact", "twitter", "facebook", "website" }, _events.GetRange(_events.Count - 4, 4).ConvertAll(args => args.Element));
        }

        [Fact]
        public void ElementsTakeTheTheme()
        {
            Open("en-us");
            var theme = SelnoDexSettings.Theme;

            var navBar = SelnoDex.Instance.Navigation.NavBar;
            var title = navBar.gameObject.GetComponentInChildren<Text>();
            // The nav bar title takes the theme's title font, size and foreground color, and the
            // Done image takes the same foreground color.
            Assert.Equal(theme.TitleFont, title.font);
            Assert.Equal(theme.TitleFontSize, title.fontSize);
            Assert.Equal(theme.NavbarForegroundColor, title.color);
            Assert.Equal(theme.NavbarBackgroundColor, navBar.BackgroundColor);
            Assert.Equal(theme.NavbarForegroundColor, _scene.Find("Done").GetComponent<Image>().color);

            // Category buttons use the category colors: the foreground on their text, the
            // background on the button.
            var category = _scene.Find("Getting started").GetComponent<CategoryButtonElement>();
            Assert.Equal(theme.CategoryForegroundColor, category.gameObject.GetComponentInChildren<Text>().color);
            Assert.Equal(theme.CategoryBackgroundColor, category.BackgroundColor);
        }
    }
}

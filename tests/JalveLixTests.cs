/*
 * Unit tests for the JalveLix helpers that need no scene: the string extensions that turn help
 * desk HTML into rich text, check addresses and format event names, the event args' values and
 * text form, the help desk API URL, contact settings validation, MemoryPersistence and FpsDisplay.
 * Tests that change static settings read them first and put them back in finally, so a failing
 * assert does not leave them changed for later tests.
 */
using System;
using System.Globalization;
using System.Linq;
using JalveLix;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's and the help center's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class JalveLixTests
    {
        [Fact]
        public void ConvertHtmlTagsTurnsHelpDeskBodyIntoRichText()
        {
            var body = "<p class=\"lead\">Tap <strong>Play</strong>&nbsp;&amp; <em>win</em>&rsquo;</p><ol><li>one</li></ol><br /><div dir=\"ltr\">x &gt; y</div>";

            // <strong> and <em> both become black color tags, &nbsp; vanishes instead of becoming
            // a space, &amp;, &rsquo; and &gt; become plain characters, list items begin with "•
            // ", and the p and div tags leave only their text and line breaks.
            Assert.Equal("Tap <color=#000000>Play</color>& <color=#000000>win</color>'\r\n• one\r\nx > y", body.ConvertHtmlTags());
            // A body cut short after a tag prefix keeps the prefix.
            Assert.Equal("Hi<p", "Hi<p".ConvertHtmlTags());
        }

        [Fact]
        public void StringChecksAndFormatting()
        {
            // An address needs a dot after the @, and a leading space is not trimmed but makes the
            // address invalid.
            Assert.True("support@helpdesk.example".IsValidEmail());
            Assert.False("support@helpdesk".IsValidEmail());
            Assert.False(" support@helpdesk.example".IsValidEmail());

            // An ftp scheme and a relative path are both rejected.
            Assert.True("https://helpdesk.example/a".IsValidUri());
            Assert.False("ftp://helpdesk.example".IsValidUri());
            Assert.False("/relative".IsValidUri());

            // Event names are lowercased, spaces become underscores and & becomes "and".
            Assert.Equal("help_and_faq", "Help & FAQ".ApplyEventFormatting());
            // Escaping uses uppercase hex: a space gives %20, & gives %26 and a newline gives %0A.
            Assert.Equal("a%20b%26c%0A", "a b&c\n".Escape());
        }

        [Fact]
        public void EventArgsMapEachTypeToItsValue()
        {
            Assert.Equal("open", new SelnoDexEventArgs("Main", SelnoDexEventType.SelnoDexOpen).Value);
            Assert.Equal("close", new SelnoDexEventArgs("Main", SelnoDexEventType.SelnoDexClose).Value);
            // The toggle types share the open and close values of opening and closing the help
            // center.
            Assert.Equal("open", new SelnoDexEventArgs("Main", SelnoDexEventType.ToggleOn).Value);
            Assert.Equal("close", new SelnoDexEventArgs("Main", SelnoDexEventType.ToggleOff).Value);
            var interaction = new SelnoDexEventArgs("View Help & FAQ", SelnoDexEventType.Interaction);
            // Interaction maps to open, the element is formatted like an event name, and the
            // screen is support_center although the constructor is not given one.
            Assert.Equal("Screen: support_center - Element: view_help_and_faq - Value: open - Type: Interaction", interaction.ToString());
        }

        [Fact]
        public void ZendeskApiUrlHasGameIdAndLanguage()
        {
            var format = SelnoDexSettings.ZendeskApiFormat;
            var game = SelnoDexSettings.GameId;
            var language = SelnoDexSettings.Language;
            try
            {
                // {0} takes the game id in lower case and {1} the language, as the expected URL
                // shows.
                SelnoDexSettings.ZendeskApiFormat = "https://{0}.zendesk.com/api/v2/help_center/{1}/";
                SelnoDexSettings.GameId = SelnoDexSettings.Game.Wordbrain2;
                SelnoDexSettings.Language = "sv";

                Assert.Equal("https://wordbrain2.zendesk.com/api/v2/help_center/sv/", SelnoDexSettings.GetZendeskApiUrl());
            }
            finally
            {
                SelnoDexSettings.ZendeskApiFormat = format;
                SelnoDexSettings.GameId = game;
                SelnoDexSettings.Language = language;
            }
        }

        [Fact]
        public void ContactSettingsValidateTheAddress()
        {
            var settings = new SelnoDexContactSettings();
            // Default settings pass, while a customer service address with no @ and no dot fails.
            Assert.True(settings.Validate());

            typeof(SelnoDexContactSettings).GetField("_customerServiceEmail", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(settings, "support at helpdesk");
            Assert.False(settings.Validate());
        }

        [Fact]
        public void MemoryPersistenceStoresByName()
        {
            var memory = new MemoryPersistence();
            memory.Put("a", 1);
            memory.Put("b", "two");

            Assert.Equal(1, memory.Get("a", 0));
            // A missing name gives back the default that was passed in.
            Assert.Equal(5, memory.Get("missing", 5));
            // Key order is not relied on, so the keys are sorted before comparing.
            Assert.Equal(new[] { "a", "b" }, memory.Keys().OrderBy(key => key));
            // Remove reports true for a name that was stored.
            Assert.True(memory.Remove("a"));
            Assert.False(memory.Contains("a"));
            memory.Clear();
            Assert.Empty(memory.Keys());
        }

        [Fact]
        public void FpsDisplayShowsTheRateAfterTheInterval()
        {
            var fps = new GameObject("Fps");
            // The object stays inactive until the private text field is set through reflection, so
            // the display does not wake up without it.
            fps.SetActive(false);
            var text = fps.AddComponent<Text>();
            var display = fps.AddComponent<FpsDisplay>();
            typeof(FpsDisplay).GetField("m_textField", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(display, text);
            fps.SetActive(true);
            try
            {
                // 24 frames of 0.02 s make 0.48 s, short of the interval, so nothing is shown yet.
                for (var i = 0; i < 24; i++)
                {
                    Engine.RunFrame(0.02f);
                }
                Assert.Null(text.text);

                // The 25th frame reaches 0.5 s, and 25 frames / 0.5 s = 50, shown with one
                // decimal; the expected text is formatted the same way, so the current culture's
                // decimal separator matches.
                Engine.RunFrame(0.02f);
                Assert.Equal((50f).ToString("F1"), text.text);
            }
            finally
            {
                // Destroyed so the display does not keep running in later tests' frames.
                UnityEngine.Object.Destroy(fps);
            }
        }
    }
}
